using UnityEngine;

public class Rotator : MonoBehaviour {
	
	public Vector3 rotation;
	public int speed;

	// Update is called once per frame
	void Update () {
		// Not scaled by deltaTime, so the spin rate follows the frame rate; speed 0 stops it.
		transform.Rotate(rotation * speed);
	}
}
