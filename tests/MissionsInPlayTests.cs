/*
 * Checks how missions won during a match pay out XP, show pop-ups and trophy panels, and move the
 * player through mission sets. Progress lives in PlayerPrefs: "BBCurrentAchievmentSet" and
 * "BBCurrentAchievmentTrophies" count the set and the trophies won in it, and a "BBAchieve" key
 * exists for each mission won. Tests preset these keys before StartMatch to reach the edges of a
 * set.
 */
using UnityEngine;
using Xunit;

public class MissionsInPlayTests : HostTest
{
	[Fact]
	public void ATrophyWonInAMatchGivesXPAPopUpAndItsPanelAtGameOver()
	{
		StartMatch("SingleBall");
		Shot("Board", "Net");
		Assert.Equal(700, PlayerPrefs.GetInt("BasketBallTotalXP"));
		Assert.Contains("achvTitle: First Basket", Screen);
		// The latest mission's name is stored as well, and the share flow in ServicesTests reads
		// it.
		Assert.Equal("First Basket", PlayerPrefs.GetString("LastMission"));

		Run("wait 8");
		Shot("Floor");
		// The trophy panel at game over shows before the score; closing it reveals gmScore.
		Assert.Contains("trophyTitle: First Basket", Screen);
		Assert.Contains("trophyReward: Reward +100 XP", Screen);
		Run("click MainParent OnTrophyClose");
		Assert.Contains("gmScore: 2", Screen);
	}

	[Fact]
	public void TheNinthTrophyOfASetMovesToTheNextSet()
	{
		// With eight trophies already won in the set, the first basket of the match is its ninth.
		PlayerPrefs.SetInt("BBCurrentAchievmentTrophies", 8);
		StartMatch("SingleBall");
		string printed = Shot("Board", "Net", "Floor") + Shot("Floor");
		Assert.Equal(2, PlayerPrefs.GetInt("BBCurrentAchievmentSet"));
		// Winning the ninth trophy moves the set from 1 to 2 and sets the per-set count back to 0,
		// and the printed output carries that set's achievement ID.
		Assert.Equal(0, PlayerPrefs.GetInt("BBCurrentAchievmentTrophies"));
		Assert.Contains("YOUR_ACHIEVEMENT_ID_B2", printed);

		Run("click MainParent OnTrophyClose", "click MainParent OnGameOverMainMenu", "wait 1", "click MainParent OnAchievements", "click MainParent SetAchievement Right");
		// Browsing right to set 2 shows no lock label, since it is now the current set.
		Assert.DoesNotContain("achievementLockLabel", Screen);
	}

	[Fact]
	public void TheLastSetStaysTheLastWhenItsNinthTrophyIsWon()
	{
		PlayerPrefs.SetInt("BBCurrentAchievmentSet", 5);
		PlayerPrefs.SetInt("BBCurrentAchievmentTrophies", 8);
		// Each of these missions is marked as won, with a value of 0, so that a single miss
		// completes the Collector trophy of set 5.
		foreach (int mission in new[] { 41, 42, 45, 51, 52, 53, 54, 55, 56, 57, 58 })
			PlayerPrefs.SetInt("BBAchieve" + mission, 0);
		StartMatch("SingleBall");
		Shot("Floor");
		Assert.Contains("trophyTitle: Collector", Screen);
		// Set 5 is the last one, so its ninth trophy leaves the set at 5 instead of moving on.
		Assert.Equal(5, PlayerPrefs.GetInt("BBCurrentAchievmentSet"));

		Run("click MainParent OnTrophyClose", "click MainParent OnGameOverMainMenu", "wait 1");
		// A new match after wrapping at the last set must still start and raise no script errors.
		StartMatch("SingleBall");
		Assert.True(Global.IS_GAME_PLAYING);
		NoScriptErrors();
	}

	[Fact]
	public void TheFourthSetsStoreMissionsAreWonOnlyForWhatWasUnlocked()
	{
		PlayerPrefs.SetInt("BBCurrentAchievmentSet", 4);
		PlayerPrefs.SetInt("BasketBallTotalXP", 5000);
		// At 5000 XP the StreetAlley stadium can be unlocked in the store before the match;
		// StoreTests shows it costs 5000.
		Run("click MainParent OnPlayTutorial No", "click MainParent OnStore", "click MainParent OnEnvironmentSelect", "wait 2",
			"click MainParent SelectEnvironment StreetAlley", "click MainParent OnStoreBack");
		StartMatch("SingleBall");
		Assert.Contains("achvTitle: New Stadium", Screen);
		Assert.Equal(0, PlayerPrefs.GetInt("BBAchieve45"));
		// Only the New Stadium mission (45) is won; the other store missions in this set stay
		// without keys because nothing else was unlocked.
		Assert.False(PlayerPrefs.HasKey("BBAchieve41"));
		Assert.False(PlayerPrefs.HasKey("BBAchieve42"));
		Assert.False(PlayerPrefs.HasKey("BBAchieve43"));
	}
}
