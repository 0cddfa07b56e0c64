// Stand-in for the Heyzap ads plug-in (outside code): a plain stand-in with only the member the
// game's scripts call. No ad is shown; it prints that one was asked for.
using UnityEngine;

public static class HZInterstitialAd
{
	public static void show(string tag)
	{
		Debug.Log("Ads: interstitial shown (" + tag + ")");
	}
}
