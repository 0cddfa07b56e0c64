/*
 * Synchronizes a Photon-networked player. The owning client moves it with the horizontal and
 * vertical input axes and streams its transform and rigidbody velocity. Remote copies ease toward
 * the last position and rotation they received.
 */
using UnityEngine;

public class NetworkPlayer : Photon.MonoBehaviour 
{
   
	void Awake () 
    {
	}

    private Vector3 correctPlayerPos = Vector3.zero;
    private Quaternion correctPlayerRot = Quaternion.identity;

    void Start()
    {
        if (!photonView.isMine)
        {
        }
    }

    void Update()
    {
        if (!photonView.isMine)
        {
            // A factor of deltaTime*5 closes about 5% of the gap per frame at 100 fps, which
            // smooths the jumps between network updates.
            transform.position = Vector3.Lerp(transform.position, correctPlayerPos, Time.deltaTime * 5);
            transform.rotation = Quaternion.Lerp(transform.rotation, correctPlayerRot, Time.deltaTime * 5);
        }
        else
        {
            Vector3 movement = new Vector3(Input.GetAxis("Horizontal"), 0.0f, Input.GetAxis("Vertical"));
            float speed = 5.0f;
            transform.Translate(speed * movement * Time.deltaTime);
        }
    }

    /// <summary>
    /// Reads must mirror the write order exactly: position, rotation, then velocity.
    /// </summary>
    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
        if (stream.isWriting)
        {
            stream.SendNext(this.transform.position);
            stream.SendNext(this.transform.rotation);
            stream.SendNext(rigidbody.velocity);
        }
        else
        {
            correctPlayerPos = (Vector3)stream.ReceiveNext();
            correctPlayerRot = (Quaternion)stream.ReceiveNext();
            // Velocity is applied at once, while position and rotation are only stored for Update
            // to ease toward.
            rigidbody.velocity = (Vector3)stream.ReceiveNext();
        }
    }

}
