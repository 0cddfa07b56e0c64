// Stand-in for the Facebook SDK for Unity (FB), a sign-in service: a plain stand-in. Login lets a
// local user in (while the internet is on), and Feed posts to nowhere, answering from what it was
// given. Nothing leaves this process.
using UnityEngine;

public class FBResult
{
	public string Error;
	public string Text = "";
}

public delegate void FacebookDelegate(FBResult result);
public delegate void InitDelegate();

public static class FB
{
	const string LocalUserName = "Local User";
	static int posts;

	public static bool IsInitialized { get; private set; }
	public static bool IsLoggedIn { get; private set; }
	public static string UserId { get; private set; }

	public static void Init(InitDelegate onInitComplete)
	{
		IsInitialized = true;
		Debug.Log("Facebook: initialized");
		onInitComplete();
	}

	public static void Login(string scope, FacebookDelegate callback)
	{
		FBResult result = new FBResult();
		if (!IsInitialized)
			result.Error = "FB.Init has not been called";
		else if (Application.internetReachability == NetworkReachability.NotReachable)
			result.Error = "Network unreachable";
		else
		{
			IsLoggedIn = true;
			UserId = "local";
			result.Text = "{\"user_id\":\"" + UserId + "\",\"scope\":\"" + scope + "\"}";
		}
		Debug.Log("Facebook: login " + (result.Error ?? "as " + LocalUserName));
		callback(result);
	}

	/// <summary>Answers "/me" queries with the local user.</summary>
	public static void API(string query, FacebookDelegate callback)
	{
		FBResult result = new FBResult();
		if (!IsLoggedIn)
			result.Error = "Not logged in";
		else if (query.StartsWith("/me"))
			result.Text = "{\"id\":\"" + UserId + "\",\"name\":\"" + LocalUserName + "\"}";
		else
			result.Error = "Unknown query " + query;
		callback(result);
	}

	public static void Feed(string linkName, string linkDescription, FacebookDelegate callback)
	{
		FBResult result = new FBResult();
		if (!IsLoggedIn)
			result.Error = "Not logged in";
		else
		{
			result.Text = "{\"id\":\"" + UserId + "_" + ++posts + "\"}";
			Debug.Log("Facebook: posted \"" + linkName + "\": " + linkDescription);
		}
		callback(result);
	}
}
