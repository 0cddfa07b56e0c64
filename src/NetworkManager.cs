/*
 * Runs a match's setup in a fixed order of calls and callbacks. OnConnect goes online,
 * OnJoinedLobby shows the room list, and a RoomList click leads to joinRoom. A failed random join
 * creates a room, and OnJoinedRoom loads the level. OnLevelWasLoaded then hands over to the
 * GameManager mode by mode, or waits for an opponent online. The rematch handshake is kept in
 * Global's restart flags, which these methods set and RestartMatch clears, together with the
 * static events raised for other scripts.
 */
using System.Collections;
using Hashtable = ExitGames.Client.Photon.Hashtable;
using UnityEngine;

/// <summary>
/// Joins the rooms every match is played in: a local room offline (single player and the
/// tutorial), a room of the chosen type online, where the computer plays when nobody joins. Also
/// runs the network dialogs: waiting, the pause before leaving and the rematch requests.
/// </summary>
public class NetworkManager : Photon.MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so any code that reads it before this object has woken finds it null.
    /// </summary>
    public static NetworkManager instance;

    /// <summary>
    /// The events are raised here and subscribed to elsewhere; every raise checks for null first,
    /// so an event with no subscriber is skipped.
    /// </summary>
    public delegate void OnNetworkEvent();
    public static event OnNetworkEvent onNetworkRestartRequest;
    public static event OnNetworkEvent onNetworkRestartAccept;
    public static event OnNetworkEvent onNetworkRestartReject;
    public static event OnNetworkEvent onNetworkRestartCancel;
    public static event OnNetworkEvent onManualRoomLeave;

    /// <summary>
    /// Awake sets this again through DoOffLineMode(true), so the starting value only matters before
    /// Awake.
    /// </summary>
    public bool isOffLineMode = true;
    public bool isInternetDisconnected;
    /// <summary>
    /// Set from a room button click; the start of the string decides which scene OnJoinedRoom
    /// loads.
    /// </summary>
    public string myRoomType = string.Empty;
    public int myRoomPrice;

    public UILabel playerName;
    public GameObject waitPanelGameObject;
    public UILabel waitLabel;
    public GameObject restartCancelButton;
    public GameObject roomSelectionGameObject;
    public GameObject okCancelParent;
    public GameObject requestParent;

    void Awake()
    {
        // Assigned first, so the scripts reached from this method can already use
        // NetworkManager.instance.
        instance = this;
        // A default name that FacebookManager's profile callback overwrites after a Facebook
        // login.
        playerName.text = "Player";
        DoOffLineMode(true);
    }

    void OnEnable()
    {
        // Subscribing on enable and unsubscribing on disable keeps room clicks from reaching a
        // disabled manager.
        RoomList.onRoomConnectButtonClick += OnRoomConnectButtonClick;
    }

    void OnDisable()
    {
        RoomList.onRoomConnectButtonClick -= OnRoomConnectButtonClick;
    }

    public void DoOffLineMode(bool offline)
    {
        isOffLineMode = offline;
        // Keeps our flag and Photon's offline mode in step; each change of mode goes through here.
        PhotonNetwork.offlineMode = offline;
    }

    #region rooms
    /// <summary>
    /// The multiplayer button: connects, then shows the room selection.
    /// </summary>
    public void OnConnect()
    {
        DoOffLineMode(false);
        // Already in the lobby: skip the connection and show the room selection at once.
        if (PhotonNetwork.insideLobby)
        {
            OnJoinedLobby();
        }
        else
        {
            Global.GAME_MANAGER.ShowActivity("Connecting...");
            // The "1.0" argument is Photon's game version; only clients that use the same version
            // string are matched together.
            PhotonNetwork.ConnectUsingSettings("1.0");
        }
    }

    void OnJoinedLobby()
    {
        Global.GAME_MANAGER.HideActivity();
        Global.GAME_MANAGER.isHomeFocused = false;
        Global.GAME_MANAGER.panelHome.SetActive(false);
        // MenuButtons may be null, and Unity's object-to-bool test skips it then.
        if (Global.GAME_MANAGER.MenuButtons)
        {
            Global.GAME_MANAGER.MenuButtons.SetActive(false);
        }
        roomSelectionGameObject.SetActive(true);
        Global.GAME_MANAGER.isNetworkBackEnabled = true;
    }

    void OnFailedToConnectToPhoton(DisconnectCause cause)
    {
        Global.GAME_MANAGER.HideActivity();
        Global.GAME_MANAGER.ShowErrorMessage("Unable to connect.\nPlease check your internet connection", false);
        // A failed connection falls back to offline mode, so single player still works.
        DoOffLineMode(true);
    }

    void OnRoomConnectButtonClick(string roomType, int loosePrice)
    {
        myRoomType = roomType;
        myRoomPrice = loosePrice;
        roomSelectionGameObject.SetActive(false);
        Global.GAME_MANAGER.isNetworkBackEnabled = false;
        Global.GAME_MANAGER.ShowActivity("Joining Room...");
        joinRoom();
    }

    public void joinRoom()
    {
        if (isOffLineMode)
        {
            // Offline, no room properties are asked for, and 0 players means any room size.
            PhotonNetwork.JoinRandomRoom(null, 0);
        }
        else
        {
            // Online, only a room with the same "type" and at most 2 players matches, so Garage
            // and GaragePro players never meet.
            PhotonNetwork.JoinRandomRoom(RoomProperties(), 2);
        }
    }

    Hashtable RoomProperties()
    {
        Hashtable properties = new Hashtable();
        properties["type"] = myRoomType;
        return properties;
    }

    void OnPhotonRandomJoinFailed()
    {
        // Reached when no room matches. The server names the room, which is visible and open for 2
        // players. Its "type" is listed in the lobby so that the next player's filtered random
        // join can find it.
        PhotonNetwork.CreateRoom(null, true, true, 2, RoomProperties(), new string[] { "type" });
    }

    void OnJoinedRoom()
    {
        if (isOffLineMode)
        {
            // Offline play uses the environment chosen in the store, read from the
            // CurrentEnvironment pref.
            PhotonNetwork.LoadLevel(PlayerPrefs.GetString("CurrentEnvironment"));
        }
        else if (myRoomType.StartsWith("StreetAlley"))
        {
            PhotonNetwork.LoadLevel("StreetAlley");
        }
        else
        {
            // Only room types starting with "StreetAlley" reached this point: "GaragePro" starts
            // with "Garage" and loads Garage, while "ParkPro" and "Citypark" load Citypark.
            PhotonNetwork.LoadLevel(myRoomType.StartsWith("Garage") ? "Garage" : "Citypark");
        }
    }

    void OnLevelWasLoaded(int level)
    {
        // Going back to the menu scene needs none of the match setup below.
        if (Application.loadedLevelName == "Room")
        {
            return;
        }
        if (!isOffLineMode)
        {
            Global.GAME_MANAGER.HideActivity();
            waitPanelGameObject.SetActive(true);
            restartCancelButton.SetActive(false);
            waitLabel.text = "Waiting for opponent...";
            Global.GAME_MANAGER.isNetworkBackEnabled = true;
            // Started by name so that StopCoroutine("WaitForOpponent") in OnPhotonPlayerConnected
            // and LeaveRoom can cancel it.
            StartCoroutine("WaitForOpponent");
        }
        else if (Global.IS_TUTORIAL)
        {
            Global.GAME_MANAGER.OnTutorial();
        }
        else if (Global.GAME_MODE == "Tournament")
        {
            Global.GAME_MANAGER.OnTournament();
        }
        else
        {
            Global.GAME_MANAGER.ShowAchievementsGroupOnStart();
        }
    }

    /// <summary>
    /// Nobody joined within 10 seconds: the room closes to others and the computer plays.
    /// </summary>
    IEnumerator WaitForOpponent()
    {
        yield return new WaitForSeconds(10f);
        // Closing the room and setting its size to 1 keeps late players out. Restart also reads
        // maxPlayers == 1 to make the computer accept a rematch.
        PhotonNetwork.room.open = false;
        PhotonNetwork.room.maxPlayers = 1;
        // The computer's player is made through Photon from the "BasketballPlayer" resource,
        // placed at (16, 5.5, 36) and turned -90 degrees about y.
        GameObject computer = PhotonNetwork.Instantiate("BasketballPlayer", new Vector3(16, 5.5f, 36), Quaternion.Euler(0, -90, 0), 0);
        computer.GetComponent<BasketballPlayer>().isArtificial = true;
        TestInitilizer.OnOtherPlayerConnect();
    }

    void OnPhotonPlayerConnected(PhotonPlayer otherPlayer)
    {
        // A human opponent arrived, so the computer is never spawned.
        StopCoroutine("WaitForOpponent");
    }

    public void DisableNetworkGUIViews()
    {
        HideDialogs();
        roomSelectionGameObject.SetActive(false);
        Global.GAME_MANAGER.HideActivity();
        Global.GAME_MANAGER.isNetworkBackEnabled = false;
        Global.GAME_MANAGER.ShowAchievementsGroupOnStart();
    }

    public void StartShowStarting()
    {
        StartCoroutine("ShowStarting");
    }

    IEnumerator ShowStarting()
    {
        waitPanelGameObject.SetActive(true);
        restartCancelButton.SetActive(false);
        // Shows "Starting in 3", then 2, then 1, each for one second, and starts play after three
        // seconds in all.
        for (int count = 3; count > 0; count--)
        {
            waitLabel.text = "Starting in " + count;
            yield return new WaitForSeconds(1f);
        }
        waitPanelGameObject.SetActive(false);
        Global.GAME_MANAGER.OnLevelLoadComplete();
    }

    public void LeaveRoom()
    {
        // Stopped before leaving, so no computer is spawned into a room that is already left.
        StopCoroutine("WaitForOpponent");
        if (onManualRoomLeave != null)
        {
            onManualRoomLeave();
        }
        PhotonNetwork.LeaveRoom();
    }

    /// <summary>
    /// The back key in the network screens.
    /// </summary>
    public void BackNetwork()
    {
        // Leaves the room and disconnects before going offline, then hides every network screen
        // and returns home.
        LeaveRoom();
        PhotonNetwork.Disconnect();
        DoOffLineMode(true);
        HideDialogs();
        roomSelectionGameObject.SetActive(false);
        Global.GAME_MANAGER.OnBackHome();
    }

    void OnPhotonPlayerDisconnected(PhotonPlayer otherPlayer)
    {
        if (Global.IS_GAME_PLAYING)
        {
            Global.PLAYER_DISCONNECTED = true;
            Global.GAME_MANAGER.OnGameOver();
        }
    }

    /// <summary>
    /// Our own connection failed. A game in progress counts as our disconnect, and the match then
    /// ends through the opponent-left path, called with no player.
    /// </summary>
    void OnConnectionFail(DisconnectCause cause)
    {
        isInternetDisconnected = true;
        // True only when the connection dropped during play.
        Global.MY_PLAYER_DISCONNECTED = Global.IS_GAME_PLAYING;
        OnPhotonPlayerDisconnected(null);
    }
    #endregion

    #region dialogs
    public void ShowOkCancelDialog()
    {
        okCancelParent.SetActive(true);
    }

    public void HideDialogs()
    {
        okCancelParent.SetActive(false);
        requestParent.SetActive(false);
        waitPanelGameObject.SetActive(false);
    }

    /// <summary>
    /// Asks the opponent for a rematch, or accepts the opponent's own request. The computer accepts
    /// at once.
    /// </summary>
    public void Restart()
    {
        // The opponent asked first, so pressing restart accepts their request rather than sending
        // one of our own.
        if (Global.IS_OTHER_NETWORK_RESTART)
        {
            if (onNetworkRestartAccept != null)
            {
                onNetworkRestartAccept();
            }
            RestartMatch();
            return;
        }
        Global.IS_NETWORK_RESTART_REQUESTED = true;
        waitPanelGameObject.SetActive(true);
        restartCancelButton.SetActive(true);
        waitLabel.text = "Waiting for opponent to accept...";
        if (onNetworkRestartRequest != null)
        {
            onNetworkRestartRequest();
        }
        // A room closed to one player holds only the computer, so the request is accepted at once
        // without any answer from the network.
        if (PhotonNetwork.room != null && PhotonNetwork.room.maxPlayers == 1 && onNetworkRestartAccept != null)
        {
            onNetworkRestartAccept();
        }
    }

    /// <summary>
    /// The cancel button while waiting for the opponent's answer.
    /// </summary>
    public void OnCancelRequest()
    {
        Global.IS_NETWORK_RESTART_REQUESTED = false;
        HideDialogs();
        if (onNetworkRestartCancel != null)
        {
            onNetworkRestartCancel();
        }
    }

    public void ShowRequestDialog()
    {
        // Makes the next Restart call count as an acceptance.
        Global.IS_OTHER_NETWORK_RESTART = true;
        requestParent.SetActive(true);
    }

    /// <summary>
    /// The refuse button of the opponent's request.
    /// </summary>
    public void OnRejectRequest()
    {
        Global.IS_OTHER_NETWORK_RESTART = false;
        requestParent.SetActive(false);
        if (onNetworkRestartReject != null)
        {
            onNetworkRestartReject();
        }
    }

    public void OnRequestAccepted()
    {
        Global.IS_OTHER_RESTART_ACCEPTED = true;
        RestartMatch();
    }

    public void OnRequestRejected()
    {
        Global.IS_OTHER_RESTART_REJECTED = true;
        Global.IS_NETWORK_RESTART_REQUESTED = false;
        HideDialogs();
        Global.GAME_MANAGER.ShowErrorMessage("Your opponent refused the rematch", false);
    }

    public void OnRequestCancel()
    {
        Global.IS_OTHER_NETWORK_RESTART = false;
        HideDialogs();
        Global.GAME_MANAGER.ShowErrorMessage("Your opponent cancelled the rematch", false);
    }

    void RestartMatch()
    {
        // All four rematch flags are cleared, so the next request starts from a clean state.
        Global.IS_NETWORK_RESTART_REQUESTED = false;
        Global.IS_OTHER_NETWORK_RESTART = false;
        Global.IS_OTHER_RESTART_ACCEPTED = false;
        Global.IS_OTHER_RESTART_REJECTED = false;
        HideDialogs();
        TestInitilizer.OnOtherPlayerConnect();
    }
    #endregion
}
