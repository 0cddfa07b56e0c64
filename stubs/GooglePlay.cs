// Stand-in for the Android Native / Google Play plug-in (outside code): a plain stand-in with only
// the members the game's scripts call. Sign-in lets a local player in at once; leaderboards and
// achievements print what they were asked. The plug-in's enums are in src/ (GP_GamesTypes.cs,
// AN_Types.cs).
using UnityEngine;

/// <summary>One instance of T, on a GameObject named after T that survives scene loads.</summary>
public static class SA_Singleton<T> where T : MonoBehaviour
{
	static T mInstance;

	public static T instance
	{
		get
		{
			if (mInstance == null)
			{
				GameObject go = new GameObject(typeof(T).Name);
				Object.DontDestroyOnLoad(go);
				mInstance = go.AddComponent<T>();
			}
			return mInstance;
		}
	}
}

public static class SA_StatusBar
{
	static string mText = "";

	/// <summary>Setting it prints it.</summary>
	public static string text
	{
		get { return mText; }
		set
		{
			mText = value;
			Debug.Log("Status bar: " + value);
		}
	}
}

public class CEvent
{
	public string name;
	public object data;
}

public class GooglePlayConnection : MonoBehaviour
{
	public static GPConnectionState state { get; private set; }

	/// <summary>Signs a local player in at once.</summary>
	public void connect()
	{
		state = GPConnectionState.STATE_CONNECTED;
		Debug.Log("Google Play: local player signed in");
	}
}

public class GooglePlayManager : MonoBehaviour
{
	public void showLeaderBoardsUI()
	{
		Debug.Log("Google Play: show leaderboards");
	}

	public void submitScore(string leaderboardId, long score)
	{
		Debug.Log("Google Play: submit score " + score + " to leaderboard " + leaderboardId);
	}

	public void incrementAchievementById(string achievementId, int numsteps)
	{
		Debug.Log("Google Play: increment achievement " + achievementId + " by " + numsteps);
	}
}
