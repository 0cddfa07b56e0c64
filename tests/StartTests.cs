/*
 * Checks first launch and that saved progress survives a restart of the host with the same
 * PlayerPrefs.
 */
using UnityEngine;
using Xunit;

public class StartTests : HostTest
{
	[Fact]
	public void FirstRunShowsHomeWithStartingXPAndOffersTheTutorial()
	{
		string screen = Screen;
		Assert.Contains("[panelHome]", screen);
		Assert.Contains("xpPoints: 500", screen);
		Assert.Contains("Do you want to play the training?", screen);
		Assert.Equal("Garage", PlayerPrefs.GetString("CurrentEnvironment"));
		NoScriptErrors();
	}

	[Fact]
	public void SavedProgressSurvivesARestart()
	{
		PlayerPrefs.SetInt("BasketBallTotalXP", 3000);
		Run("click MainParent OnPlayTutorial No", "click MainParent OnStore", "click MainParent OnBallSelect",
			"click MainParent SetBallTexture Right", "click MainParent SetBallTexture Right", "click MainParent UnlockSelection");

		// Restarting with the saved prefs keeps 3000 - 1000 = 2000 XP and no longer offers the
		// tutorial.
		Host.Start(prefs);
		Assert.Equal(2000, PlayerPrefs.GetInt("BasketBallTotalXP"));
		Assert.True(PlayerPrefs.HasKey("BallUnlocked2"));
		Assert.DoesNotContain("Do you want to play the training?", Screen);
	}
}
