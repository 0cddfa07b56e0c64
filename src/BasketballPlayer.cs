/*
 * Controls one networked basketball shooter: the local human, a remote copy of another player, or
 * a computer-driven one. It keeps every client's copy in step through buffered Photon RPCs. The
 * owner moves to a spot, which sends AllocateBall to all, so each client takes a ball from the
 * pool and Update pins it to the hand. A swipe or the shooting coroutine plays the aim and shoot
 * animations, then Detach frees the ball with a velocity from GetVelocity built from shootPower
 * and rightAngle. After a delay NewBallToPlayer moves the owner to a new spot, which allocates the
 * next ball.
 */
using UnityEngine;
using System.Collections;

public class BasketballPlayer : Photon.MonoBehaviour
{
    /// <summary>
    /// Hand point the held ball is copied to every frame while isParented is true; AllocateBall
    /// also spawns the ball here.
    /// </summary>
    public Transform initialBallTransform;
    /// <summary>
    /// Marks a computer-driven shooter; it then shoots on a timer, ignores ShootTheBall and never
    /// takes swipes.
    /// </summary>
    internal bool isArtificial = false;
    Animation playerAnimation;
    Transform currentBall;
	/// <summary>
	/// True from AllocateBall until Detach releases the ball; Update only pins the ball while it is
	/// set.
	/// </summary>
	bool isParented = false;
    /// <summary>
    /// Marks a shot in flight so NewBallToPlayer knows to reposition; set by OnSwipe and
    /// ArtificialShootBall, cleared once the new spot is taken.
    /// </summary>
    bool isBallThrow = false;
    /// <summary>
    /// Inputs for the current shot: 1 is full power and 0 is no sideways error for rightAngle;
    /// GetVelocity reads both when the ball is released.
    /// </summary>
    float shootPower;
    float rightAngle;
    /// <summary>
    /// Spots for time trial and for the master client's human player in network play; y is zero so
    /// the player stands on the floor.
    /// </summary>
    Vector3[] positions = new Vector3[]{
        new Vector3 (4f, 0,12f),
        new Vector3 (-6f, 0,20f),
        new Vector3 (20f, 0f,30f),
        new Vector3 (-20f, 0,34f),
        new Vector3 (11f, 0,13f),
        new Vector3 (-15f, 0,17f),
        new Vector3 (8f, 0,25f),
        new Vector3 (-11f, 0,28f)
    };

    /// <summary>
    /// Second spot table used by every other shooter outside time trial, so the two sides draw from
    /// different sets.
    /// </summary>
    Vector3[] positionsNetwork = new Vector3[]{
        new Vector3 (-4f, 0,12f),
        new Vector3 (6f, 0,20f),
        new Vector3 (20f, 0f,34f),
        new Vector3 (-20f, 0,30f),
        new Vector3 (15f, 0,17f),
        new Vector3 (-11f, 0,13f),
        new Vector3 (11f, 0,28f),
        new Vector3 (-8f, 0,25f)
    };
    Vector3 newPos;
    Vector3 randomPosition;
    /// <summary>
    /// Counts time-trial calls at one spot; see SetRandomPosition.
    /// </summary>
    int positionCounter;

    BallScript ballscript;
    /// <summary>
    /// The owner announces its ball texture, player texture, name and, when FB.IsLoggedIn is true,
    /// its picture. AllBuffered makes the room keep these calls, so a player who joins later still
    /// receives them, and each handler only acts on the remote copy.
    /// </summary>
    void Awake()
    {
        playerAnimation = animation;
        // Plays the aim at double speed; Detach still waits a fixed 0.3 s before release.
        playerAnimation ["TakeAim"].speed = 2f;
        if (photonView.isMine)
        {
            photonView.RPC ("SetOtherBallTexture", PhotonTargets.AllBuffered, Global.MY_BALL_TEXTURE.name);
            photonView.RPC ("SetOtherPlayerTexture", PhotonTargets.AllBuffered, Global.MY_PLAYER_TEXTURE.name);
            photonView.RPC ("SetOtherPlayerName", PhotonTargets.AllBuffered, NetworkManager.instance.playerName.text);

            if (FB.IsLoggedIn)
            {
                photonView.RPC ("SetOtherPlayerPicture", PhotonTargets.AllBuffered, Global.MY_IMAGE_URL);
            }
        }
    }

    /// <summary>
    /// Only the owner picks its first spot; the tutorial registers this player with the game
    /// manager and always starts at position 1. A computer shooter starts its shooting loop
    /// wherever isArtificial is set.
    /// </summary>
    void Start()
    {
        if (photonView.isMine)
        {
            if (Global.IS_TUTORIAL)
            {
                Global.GAME_MANAGER.bbPlayer = this;
                SetTutorialPosition (1);
            }
            else
            {
                SetRandomPosition ();
            }
        }

        if (isArtificial)
        {
            StartCoroutine ("InitShootContinuous");
        }
            
    }

    /// <summary>
    /// Gives a 5 s pause before the first computer shot.
    /// </summary>
    IEnumerator InitShootContinuous()
    {
        yield return new WaitForSeconds (5);
        StartCoroutine ("ShootContinuous");
    }

    /// <summary>
    /// Waits a random 3 or 4 s, since the int overload of Random.Range excludes 5. It shoots only
    /// while a game is playing, then restarts itself, so the loop runs until the game object is
    /// deactivated or destroyed.
    /// </summary>
    IEnumerator ShootContinuous()
    {
        yield return new WaitForSeconds (Random.Range (3, 5));
        if (Global.IS_GAME_PLAYING)
        {
            ArtificialShootBall ();
        }
        StartCoroutine ("ShootContinuous");
    }

    /// <summary>
    /// Computer shot. When OTHER_BASKET_POINTS is at least BASKET_POINTS the spread is wider: power
    /// 0.9 to 1.1 and side error up to 0.15. Otherwise it is 0.95 to 1.05 and 0.05. It runs locally
    /// rather than through ShootTheBall, which ignores artificial players.
    /// </summary>
    void ArtificialShootBall()
    {
        isBallThrow = true;

        if (Global.OTHER_BASKET_POINTS >= Global.BASKET_POINTS)
        {
            shootPower = Random.Range (0.9f, 1.1f);
            rightAngle = Random.Range (-0.15f, 0.15f);
        }
        else
        {
            shootPower = Random.Range (0.95f, 1.05f);
            rightAngle = Random.Range (-0.05f, 0.05f);
        }

        // Without a target GetVelocity has nothing to aim at, so the shot is abandoned.
        if (!Global.TARGET)
        {
            return;
        }
        playerAnimation.Play ("TakeAim");
        // Detach runs alongside the animations; CrossFadeQueued starts Shoot once TakeAim ends.
        StartCoroutine(Detach ());
        playerAnimation.CrossFadeQueued ("Shoot");
        StartCoroutine (NewBallToPlayer ());
    }

    #region event_handling
    /// <summary>
    /// Input, start, restart and power-up events are wired only on the owned copy, so each client
    /// reacts once for its own player. Power-ups are wired only on the master client, so a single
    /// client picks them. Every copy handles leaving the room, so remote balls return to the pool
    /// too.
    /// </summary>
    void OnEnable()
    {
        if (photonView.isMine)
        {
            TouchInput.onSwipe += OnSwipe;
            TestInitilizer.onOtherPlayerConnected += BeginGame;
            NetworkManager.onNetworkRestartRequest += SendRestartRequest;
            NetworkManager.onNetworkRestartAccept += AcceptRestartRequest;
            NetworkManager.onNetworkRestartReject += RejectRestartRequest;
            NetworkManager.onNetworkRestartCancel += CancelRestartRequest;

            if (PhotonNetwork.isMasterClient)
            {
                GameManager.onPowerUpToggle += PowerUpToggle;
            }
        }
        NetworkManager.onManualRoomLeave += OnManualRoomLeave;
    }

    /// <summary>
    /// Removing PowerUpToggle on a non-master client, where it was never added, does nothing to a
    /// C# delegate.
    /// </summary>
    void OnDisable()
    {
        if (photonView.isMine)
        {
            TouchInput.onSwipe -= OnSwipe;
            TestInitilizer.onOtherPlayerConnected -= BeginGame;
            NetworkManager.onNetworkRestartRequest -= SendRestartRequest;
            NetworkManager.onNetworkRestartAccept -= AcceptRestartRequest;
            NetworkManager.onNetworkRestartReject -= RejectRestartRequest;
            NetworkManager.onNetworkRestartCancel -= CancelRestartRequest;
            GameManager.onPowerUpToggle -= PowerUpToggle;
        }
        NetworkManager.onManualRoomLeave -= OnManualRoomLeave;
    }
    #endregion

    /// <summary>
    /// Pins the held ball to the hand point each frame; the ball stays kinematic meanwhile, so
    /// physics does not pull it away.
    /// </summary>
    void Update()
    {
        if (!isParented)
        {
            return;
        }

        currentBall.position = initialBallTransform.position;
    }

    /// <summary>
    /// In time trial the player keeps a spot for three shots. The counter runs 1, 2, 3, and the
    /// fourth call resets it to 1 and draws a spot different from the last one. The loop ends
    /// because the table holds eight distinct spots. Outside time trial each call draws a fresh
    /// spot from the table for this side.
    /// </summary>
    void SetRandomPosition()
    {

        if (Global.IS_TIME_TRIAL) 
        {
            positionCounter++;

            if (positionCounter == 1) 
            {
                randomPosition = positions [Random.Range (0, positions.Length)];
            }

            if (positionCounter > 3) 
            {
                positionCounter = 1;
                newPos = positions [Random.Range (0, positions.Length)];
                while (newPos == randomPosition)
                {
                    newPos = positions [Random.Range (0, positions.Length)];
                }
                randomPosition = newPos;
            }
        }
        else 
        {
            if (PhotonNetwork.isMasterClient && !isArtificial) 
            {
                randomPosition = positions [Random.Range (0, positions.Length)];
            }
            else 
            {
                randomPosition = positionsNetwork [Random.Range (0, positionsNetwork.Length)];
            }

        }

        transform.position = randomPosition;

        // Faces the target on the horizontal plane, keeping only the yaw of the look rotation.
        transform.rotation = Quaternion.Euler (0, Quaternion.LookRotation (Global.TARGET.position - transform.position).eulerAngles.y, 0);

        // The owner's human player moves the camera 7 units above the spot and asks every client
        // for a new ball; a computer player requests its ball but leaves the camera alone.
        if (photonView.isMine && !isArtificial)
        {
            MyCamera.instance.Reset (new Vector3(transform.position.x, transform.position.y + 7f, transform.position.z));
            photonView.RPC("AllocateBall", PhotonTargets.AllBuffered);
        }

        if (isArtificial)
        {
            photonView.RPC ("AllocateBall", PhotonTargets.AllBuffered);
        }
    }

    /// <summary>
    /// Builds a launch velocity toward the target from a base angle in degrees. Power error and
    /// side error lower the angle, and a power outside 0.95 to 1.03 drops it by 20, but the clamp
    /// keeps it between 45 and 50. Example: power 1 and side error 0 keep 50 degrees. With power
    /// 1.05 the noise is 2.5 and the extra drop gives 27.5, which clamps to 45; the angle bonus is
    /// then skipped and speed gains 0.25 × 0.05, or 1.25 percent.
    /// </summary>
    Vector3 GetVelocity(Transform currentTransform, Transform target, float angle)
    {
        float noise = angle * Mathf.Abs (shootPower - 1f);

        Vector3 direction = target.position - currentTransform.position;

        float distance = direction.magnitude;

        angle -= noise;

        angle -= angle * Mathf.Abs (rightAngle);

        if (shootPower > 1.03f || shootPower < 0.95f)
            angle -= 20f;

        angle = Mathf.Clamp (angle, 45f, 50f);

        // Lengthens the distance by the run needed to climb the target height plus 0.3 at this
        // angle. It then sets direction.y so the aim vector points up at roughly the launch angle.
        float offset_y = direction.y + 0.3f;

        float ang = angle * Mathf.Deg2Rad; 

        distance += offset_y / Mathf.Tan (ang);

        direction.y = distance * Mathf.Tan (ang);

        // Only a side error beyond 0.1 either way bends the aim, so the tutorial's 0.1 changes
        // just the angle. A large x offset is scaled by the error, with a sign taken from the
        // court side; an x within 1 of zero gets 6 times the error.
        if (rightAngle > 0.1 || rightAngle < -0.1)
        {
            if (!(direction.x <= 1f && direction.x >= -1f))
            {
                direction.x += currentTransform.position.x > 0 ? direction.x * -rightAngle * 0.5f : direction.x * rightAngle * 0.5f;
            }
            else
            {
                direction.x += 6f * rightAngle;
            }
        }

        // Projectile range formula solved for speed, v = sqrt(d·g / sin 2θ), using the magnitude
        // of gravity.
        float velocity = Mathf.Sqrt (Mathf.Abs( distance * Physics.gravity.y) / Mathf.Sin (2 * ang));

        // At 50 degrees this adds 50/45 − 0.75, about 0.36.
        if (angle > 45f)
        {
            velocity += angle / 45f - 0.75f;
        }

        // Power error then scales speed by 40 percent of the error outside 0.9 to 1.08, else by 25
        // percent; 1.12 gives 4.8 percent extra and 0.95 gives 1.25 percent less.
        if (shootPower > 1.08f || shootPower < 0.9f)
        {
            velocity += velocity * .4f * (shootPower - 1f);
        }
        else
        {
            velocity += velocity * .25f * (shootPower - 1f);
        }

        return velocity * direction.normalized;
    }

    /// <summary>
    /// Position 1 is a fixed spot at z 20; any other value gives the second fixed spot. Both face
    /// the target, move the camera and request a new ball from all clients.
    /// </summary>
    public void SetTutorialPosition(int pos)
    {
        if (pos == 1) 
        {
            transform.position = new Vector3 (0, 0, 20f);
            transform.rotation = Quaternion.Euler (0, Quaternion.LookRotation (Global.TARGET.position - transform.position).eulerAngles.y, 0);

            MyCamera.instance.Reset (new Vector3(transform.position.x, transform.position.y + 7f, transform.position.z));
            photonView.RPC("AllocateBall", PhotonTargets.AllBuffered);
        }
        else 
        {
            transform.position = new Vector3 (11, 0,13f);
            transform.rotation = Quaternion.Euler (0, Quaternion.LookRotation (Global.TARGET.position - transform.position).eulerAngles.y, 0);

            MyCamera.instance.Reset (new Vector3(transform.position.x, transform.position.y + 7f, transform.position.z));
            photonView.RPC("AllocateBall", PhotonTargets.AllBuffered);
        }
    }
    /// <summary>
    /// Fakes a swipe: a perfect shot until position 1 succeeds, then power 1.12 with side error
    /// 0.1.
    /// </summary>
    public void TutorialShoot()
    {
        if (!Global.IS_POS1_SUCCESS) 
        {
            OnSwipe (1f, 0f);
        }
        else 
        {
            OnSwipe (1.12f, 0.1f);
        }
    }

    #region network_functions
    /// <summary>
    /// These four handlers act only on the remote copy, so the owner's settings appear on the
    /// opponent's screen and not on its own.
    /// </summary>
    [RPC]
    public void SetOtherBallTexture(string myBall)
    {
        if (!photonView.isMine) 
        {
            Global.GAME_MANAGER.SetOtherBallTexture (myBall);
        }
    }

    [RPC]
    public void SetOtherPlayerTexture(string myPlayer)
    {
        if (!photonView.isMine) 
        {
            Global.GAME_MANAGER.SetOtherPlayerTexture (myPlayer);
            transform.GetChild (1).renderer.material.mainTexture = Global.OTHER_PLAYER_TEXTURE;
        }
    }

    [RPC]
    public void SetOtherPlayerName(string name)
    {
        if (!photonView.isMine) 
        {
            Global.GAME_MANAGER.networkPlayerName.text = name;
        }
    }

    [RPC]
    public void SetOtherPlayerPicture(string url)
    {
        if (!photonView.isMine) 
        {
            Global.GAME_MANAGER.SetOtherPlayerPic (url);
        }
    }

    /// <summary>
    /// Runs on every client. It takes a ball from the Ball pool and holds it kinematic at the hand
    /// for Update to pin. The owner's human ball gets this player's texture, is marked as its own,
    /// becomes Global.BALL and re-enables swiping, which OnSwipe turned off. Remote and computer
    /// balls get the opponent texture.
    /// </summary>
    [RPC]
    public void AllocateBall()
    {
        if (PoolManager.Pools ["Ball"] != null)
        {
            currentBall = PoolManager.Pools ["Ball"].Spawn (PoolManager.Pools ["Ball"].prefabs ["Ball"]);
            currentBall.position = initialBallTransform.position;
            currentBall.rotation = Quaternion.identity;
            currentBall.rigidbody.isKinematic = true;
            isParented = true;
            playerAnimation.Play ("Idle");
           
            if (photonView.isMine && !isArtificial)
            {
                currentBall.GetChild (1).renderer.material.mainTexture = Global.MY_BALL_TEXTURE;
                ballscript = currentBall.GetComponent<BallScript> ();
                ballscript.isMyPlayerBall = true;
                ballscript.player = this;
                Global.BALL = currentBall;
                Global.CAN_SWIPE = true;
      
            }
            else
            {
                currentBall.GetChild (1).renderer.material.mainTexture = Global.OTHER_BALL_TEXTURE;
                ballscript = currentBall.GetComponent<BallScript> ();
                ballscript.isMyPlayerBall = false;
                ballscript.player = this;
            }
        }
    }

    /// <summary>
    /// Received on all clients, so each copy plays the same shot with the same inputs on its own
    /// local ball. Computer copies ignore it. Only the owner counts the shot, sets the camera to
    /// follow and schedules the next ball.
    /// </summary>
    [RPC]
    void ShootTheBall(float shootPower, float rightAngle)
    {
        if (!isArtificial) 
        {
            this.shootPower = shootPower;
            this.rightAngle = rightAngle;

            if (!Global.TARGET) {
                return;
            }

            if (photonView.isMine) {
                Global.TOTAL_SHOTS++;
            }
            playerAnimation.Play ("TakeAim");
            StartCoroutine (Detach ());
            playerAnimation.CrossFadeQueued ("Shoot");
            if (photonView.isMine) 
            {
                MyCamera.instance.Follow ();
                StartCoroutine (NewBallToPlayer ());
            }
        }
    }

    /// <summary>
    /// Stores the position on remote copies and on computer players.
    /// </summary>
    [RPC]
    void LockPosition(Vector3 lockPos)
    {
        if (!photonView.isMine || isArtificial)
        {
            Global.LOCK_POSITION = lockPos;
        }
    }

    /// <summary>
    /// Fires on the owner when the other player connects and tells every client to start.
    /// </summary>
    void BeginGame()
    {
        if (!isArtificial) 
        {
            photonView.RPC ("StartGame", PhotonTargets.AllBuffered);
        }
    } 

    /// <summary>
    /// A player already holding a ball returns it to the pool and takes a fresh spot, which
    /// allocates a new ball; human players also close the network screens.
    /// </summary>
    [RPC]
    void StartGame()
    {

        if (currentBall != null) {
            PoolManager.Pools ["Ball"].Despawn (currentBall);
            SetRandomPosition ();
        }

        if (!isArtificial)
        {
            NetworkManager.instance.DisableNetworkGUIViews ();
        }
    }

    //for network gameplay
    void PowerUpToggle()
    {
        // Acts only on the master client's own human copy: it draws a random power-up name and
        // broadcasts it, so all clients share one choice.
        if (photonView.isMine && !isArtificial)
        {
            photonView.RPC ("PowerUpGenerator", PhotonTargets.AllBuffered, Global.POWERUPS_NETWORK [Random.Range (0, Global.POWERUPS_NETWORK.Length)]);
        }
    }

    /// <summary>
    /// Each human copy records the received power-up in the shared global.
    /// </summary>
    [RPC]
    void PowerUpGenerator(string powerUp)
    {
        if (!isArtificial)
        {
            Global.ACTIVE_POWERUP = powerUp;
        }

    }

    //send score in network and get otherscore
    public void ReportScore()
    {
        // Sends BASKET_POINTS buffered to all; only the remote copy passes it to the game manager
        // as the opponent score.
        if (photonView.isMine && !isArtificial)
        {
            photonView.RPC ("ReportScoreOther", PhotonTargets.AllBuffered, Global.BASKET_POINTS);
        }
    }

    [RPC]
    public void ReportScoreOther(int score)
    {
        if (!photonView.isMine) 
        {
            Global.GAME_MANAGER.ReportOtherScore (score);
        }
    }
    #endregion network_functions

	/// <summary>
	/// Waits 0.3 s into the aim, then frees the ball. It turns kinematic off, places the ball 6
	/// units up and 0.25 forward, and applies GetVelocity at a 50 degree base plus a fixed spin. It
	/// needs a ball from AllocateBall first. The camera smooth-follows only for the owner's human
	/// player outside time trial.
	/// </summary>
	public IEnumerator Detach()
    {
        yield return new WaitForSeconds (.3f);
        SoundManager.instance.ballThrow.Play ();
        isParented = false;
        currentBall.rigidbody.isKinematic = false;
        currentBall.position = transform.position + transform.forward * 0.25f + transform.up * 6f;
        currentBall.rigidbody.velocity = GetVelocity (currentBall, Global.TARGET, 50f);
        currentBall.rigidbody.AddTorque (-1f,0f,-1f ,ForceMode.VelocityChange);

        if (photonView.isMine && !Global.IS_TIME_TRIAL && !isArtificial)
        {
            MyCamera.instance.SmoothFollow ();
        }
    }

    /// <summary>
    /// Waits 1.3 s in time trial or 2 s otherwise. Then, on the owner with a shot in flight, it
    /// moves to the next spot, which sends AllocateBall. In the tutorial a failed first shot
    /// repeats position 1; after success, position 2 follows a further 0.5 s later.
    /// </summary>
    IEnumerator NewBallToPlayer()
    {
        if (Global.IS_TIME_TRIAL)
        {
            yield return new WaitForSeconds (1.3f);
        }
        else 
        {
            yield return new WaitForSeconds (2f);
        }

        if (isBallThrow && photonView.isMine)
        {
            if (Global.IS_TUTORIAL) 
            {
                if (!Global.IS_POS1_SUCCESS) 
                {
                    SetTutorialPosition (1);
                }
                else
                {
                    yield return new WaitForSeconds (0.5f);
                    SetTutorialPosition (2);
                }
            }
            else 
            {
                SetRandomPosition ();
            }
            isBallThrow = false;
        }
       
    }

    #region other_functions
    /// <summary>
    /// Sends the shot to all clients including itself, then blocks swipes until AllocateBall hands
    /// over the next ball. In the tutorial it also flags the swipe while scores are being checked.
    /// </summary>
    void OnSwipe(float shootPower, float rightAngle)
    {
        if (photonView.isMine && !isArtificial)
        {
            photonView.RPC ("ShootTheBall", PhotonTargets.AllBuffered, shootPower, rightAngle);
            isBallThrow = true;
            Global.CAN_SWIPE = false;

            if (Global.IS_TUTORIAL && Global.CHECK_TUT_SCORE)
            {
                Global.IS_SWIPED = true;
            }
        }
    }

    /// <summary>
    /// Runs on every copy: a spawned ball goes back to the pool. The owner also resets the camera
    /// and destroys the networked player for everyone.
    /// </summary>
    void OnManualRoomLeave()
    {
        if (PoolManager.Pools ["Ball"] != null && PoolManager.Pools ["Ball"].IsSpawned(currentBall))
            PoolManager.Pools ["Ball"].Despawn (currentBall);

        if (photonView.isMine) 
        {
            MyCamera.instance.Reset (new Vector3 (0f, 7f, 22f));
            PhotonNetwork.Destroy (gameObject);
        }
    }
    #endregion

    #region network_request_response
    /// <summary>
    /// Request, accept, reject and cancel each relay the local choice as a buffered RPC; the
    /// matching Other handler reacts on the remote copy.
    /// </summary>
    public void SendRestartRequest()
    {
        if (photonView.isMine) 
        {
            photonView.RPC ("SendOtherRestartRequest", PhotonTargets.AllBuffered);
        }
    }

    public void AcceptRestartRequest()
    {
        if (photonView.isMine) 
        {
            photonView.RPC ("AcceptOtherRestartRequest", PhotonTargets.AllBuffered);
        }
    }

    public void RejectRestartRequest()
    {
        if (photonView.isMine) 
        {
            photonView.RPC ("RejectOtherRestartRequest", PhotonTargets.AllBuffered);
        }
    }

    public void CancelRestartRequest()
    {
        if (photonView.isMine) 
        {
            photonView.RPC ("CancelOtherRestartRequest", PhotonTargets.AllBuffered);
        }
    }

    [RPC]
    public void SendOtherRestartRequest()
    {
        if (!photonView.isMine) 
        {
            NetworkManager.instance.ShowRequestDialog ();
        }
    }

    [RPC]
    public void AcceptOtherRestartRequest()
    {
        // Also acts on the owner's own copy when that player is artificial.
        if (!photonView.isMine || isArtificial) 
        {
            NetworkManager.instance.OnRequestAccepted ();
        }
    }
    
    /// <summary>
    /// The opponent sees the rejection, while the rejecting owner leaves the room after 1 s via
    /// CancelRequestAndLeave.
    /// </summary>
    [RPC]
    public void RejectOtherRestartRequest()
    {
        if (!photonView.isMine) 
        {
            NetworkManager.instance.OnRequestRejected();
        }
        else 
        {
            StartCoroutine ("CancelRequestAndLeave");
        }
    }

    [RPC]
    public void CancelOtherRestartRequest()
    {
        if (!photonView.isMine) 
        {
            NetworkManager.instance.OnRequestCancel ();
        }
    }

    IEnumerator CancelRequestAndLeave()
    {
        yield return new WaitForSeconds (1f);
        NetworkManager.instance.LeaveRoom ();
    }
    #endregion request_response
}
