using UnityEngine;

public class BoardLabel : MonoBehaviour {
	// Use this for initialization
	void Awake () 
    {
        // Registers this label globally for other scripts to write to.
        Global.BOARD_LABEL = transform.GetComponent<UILabel>();
	}
}
