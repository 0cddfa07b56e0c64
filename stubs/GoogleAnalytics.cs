// Stand-in for the Google Analytics plug-in (outside code): a plain stand-in with only the members
// the game's scripts call. Nothing is sent anywhere; it prints what it was asked to send.
using UnityEngine;

public enum GoogleAnalyticsHitType
{
	PAGEVIEW,
	SCREENVIEW,
	EVENT,
	TRANSACTION,
	ITEM,
	SOCIAL,
	EXCEPTION,
	TIMING,
}

public static class GoogleAnalytics
{
	public static readonly GoogleAnalyticsClient Client = new GoogleAnalyticsClient();
}

public class GoogleAnalyticsClient
{
	string mLastScreen;
	GoogleAnalyticsHitType mHitType = GoogleAnalyticsHitType.EVENT;
	string mEventAction;

	/// <summary>
	/// Prints a screen hit only when it differs from the previous screen hit: MainInitializer.Update
	/// sends the same one every frame.
	/// </summary>
	public void SendScreenHit(string screenName)
	{
		if (screenName == mLastScreen)
			return;
		mLastScreen = screenName;
		Debug.Log("Analytics: screen " + screenName);
	}

	/// <summary>Starts a new hit; Send() sends it.</summary>
	public void CreateHit(GoogleAnalyticsHitType type)
	{
		mHitType = type;
		mEventAction = null;
	}

	public void SetEventAction(string action)
	{
		mEventAction = action;
	}

	public void Send()
	{
		if (mHitType == GoogleAnalyticsHitType.EVENT)
			Debug.Log("Analytics: event " + mEventAction);
		else
			Debug.Log("Analytics: " + mHitType + " hit");
	}
}
