using UnityEngine;

public class BoardPowerUp : MonoBehaviour {

	// Use this for initialization
	void Awake () {
        // Registers this object globally so power-up code can show or hide it.
        Global.BOARD_POWERUP = gameObject;
	}
}
