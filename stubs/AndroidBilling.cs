// Stand-in for the Android in-app billing plug-in (outside code): a plain stand-in with only the
// members the game's scripts call. Billing is supported, but nothing can be bought: every purchase
// fails. As with the real plug-in, answers come later (on the next frame), never inside the call.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class GameBillingManager
{
	public static event Action billingSupportedEvent;
	public static event Action<string> purchaseFailedEvent;
#pragma warning disable 0067 // never raised by this stand-in
	public static event Action<string> billingNotSupportedEvent;
	public static event Action<string> queryInventoryFailedEvent;
	public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
#pragma warning restore 0067

	static GameBillingAnswers mAnswers;

	public static void init()
	{
		Debug.Log("Billing: init");
		Later(delegate
		{
			if (billingSupportedEvent != null)
				billingSupportedEvent();
		});
	}

	/// <summary>Always answers unpaid: there is no way to make this stand-in pay.</summary>
	public static void purchase(string productId)
	{
		Debug.Log("Billing: purchase " + productId);
		Later(delegate
		{
			string error = "Purchase of " + productId + " failed: the billing stand-in takes no payment";
			Debug.Log("Billing: " + error);
			if (purchaseFailedEvent != null)
				purchaseFailedEvent(error);
		});
	}

	static void Later(Action answer)
	{
		if (mAnswers == null)
		{
			GameObject go = new GameObject("GameBillingManager");
			UnityEngine.Object.DontDestroyOnLoad(go);
			mAnswers = go.AddComponent<GameBillingAnswers>();
		}
		mAnswers.pending.Add(answer);
	}
}

/// <summary>
/// Delivers the billing answers: those asked for during a frame are made ready in its LateUpdate and
/// run in the next frame's Update.
/// </summary>
internal class GameBillingAnswers : MonoBehaviour
{
	internal readonly List<Action> pending = new List<Action>();
	readonly List<Action> mReady = new List<Action>();

	void Update()
	{
		Action[] now = mReady.ToArray();
		mReady.Clear();
		foreach (Action answer in now)
			answer();
	}

	void LateUpdate()
	{
		mReady.AddRange(pending);
		pending.Clear();
	}
}
