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
		Assert.Equal("First Basket", PlayerPrefs.GetString("LastMission"));

		Run("wait 8");
		Shot("Floor");
		Assert.Contains("trophyTitle: First Basket", Screen);
		Assert.Contains("trophyReward: Reward +100 XP", Screen);
		Run("click MainParent OnTrophyClose");
		Assert.Contains("gmScore: 2", Screen);
	}

	[Fact]
	public void TheNinthTrophyOfASetMovesToTheNextSet()
	{
		PlayerPrefs.SetInt("BBCurrentAchievmentTrophies", 8);
		StartMatch("SingleBall");
		string printed = Shot("Board", "Net", "Floor") + Shot("Floor");
		Assert.Equal(2, PlayerPrefs.GetInt("BBCurrentAchievmentSet"));
		Assert.Equal(0, PlayerPrefs.GetInt("BBCurrentAchievmentTrophies"));
		Assert.Contains("YOUR_ACHIEVEMENT_ID_B2", printed);

		Run("click MainParent OnTrophyClose", "click MainParent OnGameOverMainMenu", "wait 1", "click MainParent OnAchievements", "click MainParent SetAchievement Right");
		Assert.DoesNotContain("achievementLockLabel", Screen);
	}
}
