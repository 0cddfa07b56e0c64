/*
 * Checks the app's links to outside services as seen through printed output and PlayerPrefs:
 * Google Play scores, the Facebook login bonus and mission sharing, in-app purchases, interstitial
 * ads and analytics. Lines printed by Run, StartMatch and Shot are searched for service messages,
 * and error messages are read from the screen. GameOver plays a one-miss match and returns to the
 * menu so ad timing can be counted.
 */
using UnityEngine;
using Xunit;

/// <summary>Google Play, Facebook, buying XP, ads and analytics.</summary>
public class ServicesTests : HostTest
{
	[Fact]
	public void GooglePlayConnectsAtStartTakesScoresAndShowsTheLeaderboard()
	{
		Assert.Equal(GPConnectionState.STATE_CONNECTED, GooglePlayConnection.state);
		string printed = StartMatch("SingleBall") + Shot("Floor");
		// One miss ends the SingleBall match with 0, and that score is submitted to the
		// leaderboard.
		Assert.Contains("Google Play: submit score 0 to leaderboard YOUR_LEADERBOARD_ID", printed);
		Run("click MainParent OnGameOverMainMenu", "wait 1");
		Assert.Contains("Google Play: show leaderboards", Run("click MainParent OnLeaderBoard"));
	}

	[Fact]
	public void AFacebookLoginGivesItsBonusOnce()
	{
		Run("click MainParent OnPlayTutorial No", "click MainParent OnPurchase");
		Assert.Contains("fbOffer: Log in with Facebook for 1,000 XP", Screen);
		Run("click MainParent OnFacebookLogin");
		// The first login adds 1000 to the starting 500 XP and hides the offer.
		Assert.Equal(1500, PlayerPrefs.GetInt("BasketBallTotalXP"));
		Assert.DoesNotContain("fbOffer", Screen);
		Assert.Equal("Local User", NetworkManager.instance.playerName.text);
		Assert.Contains("/picture?type=square", Global.MY_IMAGE_URL);

		// A second login must add nothing, so the bonus is paid once.
		Run("click MainParent OnFacebookLogin");
		Assert.Equal(1500, PlayerPrefs.GetInt("BasketBallTotalXP"));
	}

	[Fact]
	public void SharingAMissionNeedsInternetALoginAndAMission()
	{
		Run("click MainParent OnPlayTutorial No", "click MainParent OnGMTrophyShare");
		Assert.Contains("errorMessageLabel: You need to login first", Screen);
		Run("click MainParent HideErrorMessage", "click MainParent OnFacebookLogin", "click MainParent OnGMTrophyShare");
		Assert.Contains("errorMessageLabel: You have not cleared any mission yet!", Screen);
		// The mission is still unset here, yet the missing internet is reported, so the internet
		// check comes before the mission check.
		Run("click MainParent HideErrorMessage", "internet off", "click MainParent OnGMTrophyShare");
		Assert.Contains("errorMessageLabel: No Internet Connection", Screen);

		PlayerPrefs.SetString("LastMission", "First Basket");
		string printed = Run("click MainParent HideErrorMessage", "internet on", "click MainParent OnGMTrophyShare");
		Assert.Contains("Facebook: posted \"Mission accomplished\": First Basket", printed);
		Assert.Contains("errorMessageLabel: Mission Shared!.", Screen);
		// A shared mission adds 50 XP to the 1500 from the login.
		Assert.Equal(1550, PlayerPrefs.GetInt("BasketBallTotalXP"));
	}

	[Fact]
	public void BuyingAPackEndsInPurchaseFailed()
	{
		Run("click MainParent OnPlayTutorial No", "click MainParent OnPurchase");
		Assert.Contains("label25000XP: Price : $2.99", Screen);
		Run("click MainParent OnPurchaseClick 25000.xp");
		Assert.Contains("showActivityLabel: Purchasing product...", Screen);
		Run("wait 0.1");
		Assert.Contains("errorMessageLabel: [ea0000]Purchase Failed[-]", Screen);
		Assert.DoesNotContain("showActivityLabel", Screen);
		Assert.DoesNotContain("[panelInApp]", Screen);
		// A failed purchase closes the in-app panel and leaves the XP at 500.
		Assert.Equal(500, PlayerPrefs.GetInt("BasketBallTotalXP"));

		Run("click MainParent HideErrorMessage", "internet off", "click MainParent OnPurchase");
		Assert.Contains("errorMessageLabel: Error Connecting To InApp", Screen);
	}

	[Fact]
	public void TooLittleXPLeadsToTheBuyXPPanel()
	{
		// The next player texture costs 1000 XP, more than the starting 500, so the unlock leads
		// to buying XP.
		Run("click MainParent OnPlayTutorial No", "click MainParent OnStore", "click MainParent SetPlayerTexture Right", "click MainParent UnlockSelection", "click MainParent OnBuyXP");
		Assert.Contains("[panelInApp]", Screen);
		Assert.DoesNotContain("errorMessageLabel", Screen);
	}

	string GameOver()
	{
		// The extra 1.6 seconds keeps any ad shown after game over in the printed text.
		string printed = StartMatch("SingleBall") + Shot("Floor") + Run("wait 1.6");
		Run("click MainParent OnGameOverMainMenu", "wait 1");
		return printed;
	}

	[Fact]
	public void AnAdShowsAtEverySecondGameOver()
	{
		// Ads alternate: none on the first game over, one on the second, none on the third.
		Assert.DoesNotContain("Ads:", GameOver());
		Assert.Contains("Ads: interstitial shown (default)", GameOver());
		Assert.DoesNotContain("Ads:", GameOver());

		// Once multiplayer is unlocked, the fourth game over, which would fall on an ad turn,
		// shows none.
		PlayerPrefs.SetInt("MultiplayerUnlocked", 1);
		Assert.DoesNotContain("Ads:", GameOver());
	}

	[Fact]
	public void AnalyticsHearTheScreensAndEvents()
	{
		string printed = Run("click MainParent OnPlayTutorial No", "click MainParent OnStore", "click MainParent SetDifficultyHard");
		Assert.Contains("Analytics: screen MainMenuOptions", printed);
		Assert.Contains("Analytics: event HardMode", printed);
		printed = StartMatch("TimeTrial");
		Assert.Contains("Analytics: screen OnePlayTimeTrialOptions", printed);
		Assert.Contains("Analytics: screen OnePlay60SecondGamePlay", printed);
	}
}
