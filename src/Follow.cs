/*
 * Each frame, copies the ball's world position onto this object, so it tracks the ball without
 * rotating or smoothing.
 */
using UnityEngine;

public class Follow : MonoBehaviour {

	private Transform myTransform;
	private Transform targetTransform;

	void  Start () {

		myTransform = this.GetComponent<Transform>();
		targetTransform = Global.BALL.transform;

        
	}

    void Update()
    {
        myTransform.position = targetTransform.position;
    }
}
