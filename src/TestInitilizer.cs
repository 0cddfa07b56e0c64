/*
 * Spawns this client's networked player when the scene starts. The master client appears at x -16
 * facing +x. Any other client is mirrored at x 16 facing -x and then raises the
 * other-player-connected event.
 */
using UnityEngine;

public class TestInitilizer : Photon.MonoBehaviour {
    public static event OnOtherPlayerConnected onOtherPlayerConnected;
    public delegate void OnOtherPlayerConnected();
	// Use this for initialization
	void Awake () {
       
        if (PhotonNetwork.isMasterClient)
        {
            PhotonNetwork.Instantiate("BasketballPlayer", new Vector3(-16, 5.5f, 36), Quaternion.Euler(0, 90, 0), 0);
        }
        else
        {
            PhotonNetwork.Instantiate("BasketballPlayer", new Vector3(16, 5.5f, 36), Quaternion.Euler(0, -90, 0), 0);
            OnOtherPlayerConnect();
        }
        
	}
    /// <summary>
    /// The method is static so other code can also raise the event. The null check skips the call
    /// when there are no subscribers.
    /// </summary>
    public static void OnOtherPlayerConnect()
    {
        if (onOtherPlayerConnected != null)
        {
            onOtherPlayerConnected();
        }
    }
	
}
