using UnityEngine;

public class Target : MonoBehaviour {

	// Use this for initialization
	void Awake () {
        // Publishes this transform as Global.TARGET on wake, and any later Target replaces it.
        Global.TARGET = this.transform;
	}
	
}
