// Stand-in for Photon Unity Networking (PUN), a game's server and its client: a plain stand-in
// with one client in this process and an in-process lobby. Offline mode gives a local room with
// this client as master; online, rooms are made and joined in the lobby here, and nobody else
// ever joins. Instantiate copies a prefab from Resources with a PhotonView that is this client's;
// RPC calls the [RPC] method by name on the view's object. PUN's callbacks are sent as messages to
// the scripts on the next frame, as the network would answer. Turning the internet off while
// connected loses the connection. It uses PUN's enums that the game keeps in src/PhotonUtility.cs,
// so it is compiled with the game (src/Basketball.csproj).
using System.Collections.Generic;
using System.Reflection;
using ExitGames.Client.Photon;
using UnityEngine;

namespace ExitGames.Client.Photon
{
	public class Hashtable : Dictionary<object, object>
	{
	}
}

namespace Photon
{
	public class MonoBehaviour : UnityEngine.MonoBehaviour
	{
		public PhotonView photonView { get { return GetComponent<PhotonView>(); } }
	}
}

public enum PhotonTargets { All, Others, MasterClient, AllBuffered, OthersBuffered }

public class PhotonPlayer
{
	public int ID;
}

public class Room
{
	public string name;
	public int maxPlayers;
	public bool open = true;
	public bool visible = true;
	public Hashtable customProperties = new Hashtable();
	internal readonly List<PhotonPlayer> players = new List<PhotonPlayer>();
	public int playerCount { get { return players.Count; } }
}

public class PhotonMessageInfo
{
}

/// <summary>What OnPhotonSerializeView writes and reads, in order.</summary>
public class PhotonStream
{
	readonly List<object> data;
	int next;

	public PhotonStream(bool write, object[] incomingData)
	{
		isWriting = write;
		data = incomingData == null ? new List<object>() : new List<object>(incomingData);
	}

	public bool isWriting { get; private set; }
	public void SendNext(object obj) { data.Add(obj); }
	public object ReceiveNext() { return data[next++]; }
	public object[] ToArray() { return data.ToArray(); }
}

public class PhotonView : UnityEngine.MonoBehaviour
{
	public int viewID;

	/// <summary>The owning player's ID; 0 is a scene object, which the master client controls.</summary>
	public int ownerId;

	public bool isMine { get { return ownerId == 0 ? PhotonNetwork.isMasterClient : ownerId == PhotonNetwork.player.ID; } }

	/// <summary>With one client, every target but Others runs the method here, at once.</summary>
	public void RPC(string methodName, PhotonTargets target, params object[] parameters)
	{
		if (target == PhotonTargets.Others || target == PhotonTargets.OthersBuffered)
			return;
		foreach (UnityEngine.MonoBehaviour mb in GetComponents<UnityEngine.MonoBehaviour>())
			for (System.Type t = mb.GetType(); t != typeof(UnityEngine.MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == methodName && m.GetCustomAttribute<RPC>() != null && m.GetParameters().Length == parameters.Length)
					{
						m.Invoke(mb, parameters);
						return;
					}
		Debug.LogError("PhotonView with ID " + viewID + " has no method \"" + methodName + "\" marked with the [RPC](C#) or @RPC(JS) property!");
	}
}

public static class PhotonNetwork
{
	/// <summary>Delivers the callbacks on the frame after the call, and notices a lost connection.</summary>
	class Handler : UnityEngine.MonoBehaviour
	{
		void Update()
		{
			if (isConnected && !offline && Application.internetReachability == NetworkReachability.NotReachable)
			{
				isConnected = inLobby = false;
				room = null;
				Queue("OnConnectionFail", DisconnectCause.DisconnectByClientTimeout);
				Queue("OnDisconnectedFromPhoton", null);
			}
			KeyValuePair<string, object>[] due = pending.ToArray();
			pending.Clear();
			foreach (KeyValuePair<string, object> call in due)
			{
				Debug.Log("Photon: " + call.Key);
				HashSet<GameObject> sent = new HashSet<GameObject>();
				foreach (Object o in Object.FindObjectsOfType(typeof(UnityEngine.MonoBehaviour)))
					if (sent.Add(((Component)o).gameObject))
						((Component)o).gameObject.SendMessage(call.Key, call.Value, SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	static readonly List<KeyValuePair<string, object>> pending = new List<KeyValuePair<string, object>>();
	static readonly List<Room> lobby = new List<Room>();
	static Handler handler;
	static bool offline, isConnected, inLobby;
	static int lastViewID;

	public static PhotonPlayer player = new PhotonPlayer { ID = 1 };
	public static Room room { get; private set; }
	public static bool insideLobby { get { return inLobby; } }
	public static bool isMasterClient { get { return offline || room != null && room.players.Count > 0 && room.players[0] == player; } }

	static void Queue(string callback, object value)
	{
		if (!handler)
		{
			handler = new GameObject("PhotonMono").AddComponent<Handler>();
			Object.DontDestroyOnLoad(handler.gameObject);
		}
		pending.Add(new KeyValuePair<string, object>(callback, value));
	}

	public static bool offlineMode
	{
		get { return offline; }
		set
		{
			if (value && isConnected)
			{
				Debug.LogWarning("Can't start OFFLINE mode while connected!");
				return;
			}
			offline = value;
			room = null;
		}
	}

	public static bool ConnectUsingSettings(string gameVersion)
	{
		if (offline || isConnected)
			return false;
		if (Application.internetReachability == NetworkReachability.NotReachable)
			Queue("OnFailedToConnectToPhoton", DisconnectCause.ExceptionOnConnect);
		else
		{
			isConnected = inLobby = true;
			Queue("OnJoinedLobby", null);
		}
		return true;
	}

	public static void Disconnect()
	{
		if (room != null)
			LeaveRoom();
		if (offline)
			offline = false;
		else if (!isConnected)
			return;
		isConnected = inLobby = false;
		Queue("OnDisconnectedFromPhoton", null);
	}

	/// <summary>Joins an open room of the lobby with these properties and space left; offline, a local room.</summary>
	public static bool JoinRandomRoom(Hashtable expectedCustomRoomProperties, byte expectedMaxPlayers)
	{
		if (offline)
			return CreateRoom("offline room", false, true, 1, expectedCustomRoomProperties, null);
		foreach (Room r in lobby)
			if (r.open && r.playerCount < r.maxPlayers && (expectedMaxPlayers == 0 || r.maxPlayers == expectedMaxPlayers) && Matches(r, expectedCustomRoomProperties))
			{
				Join(r);
				return true;
			}
		Queue("OnPhotonRandomJoinFailed", null);
		return true;
	}

	static bool Matches(Room r, Hashtable expected)
	{
		if (expected != null)
			foreach (KeyValuePair<object, object> p in expected)
				if (!r.customProperties.ContainsKey(p.Key) || !Equals(r.customProperties[p.Key], p.Value))
					return false;
		return true;
	}

	public static bool CreateRoom(string roomName, bool isVisible, bool isOpen, int maxPlayers, Hashtable customRoomProperties, string[] propsToListInLobby)
	{
		if (!offline && !inLobby)
			return false;
		Room r = new Room { name = roomName, visible = isVisible, open = isOpen, maxPlayers = maxPlayers };
		if (customRoomProperties != null)
			foreach (KeyValuePair<object, object> p in customRoomProperties)
				r.customProperties[p.Key] = p.Value;
		if (!offline)
			lobby.Add(r);
		Queue("OnCreatedRoom", null);
		Join(r);
		return true;
	}

	static void Join(Room r)
	{
		r.players.Add(player);
		room = r;
		Queue("OnJoinedRoom", null);
	}

	/// <summary>An empty room is gone from the lobby.</summary>
	public static bool LeaveRoom()
	{
		if (room == null)
			return false;
		room.players.Remove(player);
		if (room.playerCount == 0)
			lobby.Remove(room);
		room = null;
		Queue("OnLeftRoom", null);
		return true;
	}

	public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, int group)
	{
		GameObject prefab = Resources.Load(prefabName, typeof(GameObject)) as GameObject;
		if (prefab == null)
		{
			Debug.LogError("PhotonNetwork.Instantiate() can not instantiate a prefab named \"" + prefabName + "\" (not in Resources).");
			return null;
		}
		PhotonView view = prefab.GetComponent<PhotonView>();
		int owner = view.ownerId, id = view.viewID;
		view.ownerId = player.ID;
		view.viewID = ++lastViewID;
		GameObject copy = (GameObject)Object.Instantiate(prefab, position, rotation);
		view.ownerId = owner;
		view.viewID = id;
		return copy;
	}

	public static void Destroy(GameObject target) { Object.Destroy(target); }

	public static void LoadLevel(string levelName) { Application.LoadLevel(levelName); }
}
