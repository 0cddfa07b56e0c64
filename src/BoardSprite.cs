using UnityEngine;

public class BoardSprite : MonoBehaviour {

	// Use this for initialization
	void Awake () 
    {
        // Registers this label globally as the board sprite.
        Global.BOARD_SPRITE = transform.GetComponent<UILabel>();
	}
}
