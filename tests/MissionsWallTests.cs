/*
 * Exercises the achievements wall: shining or locked medals, paging through the five mission sets,
 * and the detail and pop-up views of a tapped trophy. A mission counts as won when its "BBAchieve"
 * key exists, so tests create that key before opening the wall and then inspect the medals that
 * were built. Taps and clicks go to named objects through the same Run command strings as the
 * match tests.
 */
using UnityEngine;
using Xunit;

public class MissionsWallTests : HostTest
{
	[Fact]
	public void AWonTrophyShinesAndSpinsWhileAnotherStaysLocked()
	{
		PlayerPrefs.SetInt("BBAchieve11", 0);
		Run("click MainParent OnPlayTutorial No", "click MainParent OnAchievements", "wait 0.1");

		string screen = Screen;
		Assert.Contains("Medal1/Shine: (shine)", screen);
		// A won medal gets a shine and no lock child; a medal without its key keeps the lock.
		Assert.DoesNotContain("Medal1/Lock", screen);
		Assert.Contains("Medal2/Lock: (lock)", screen);
		Transform ball = GameObject.Find("Medal1").transform.GetChild(0);
		Quaternion before = ball.rotation;
		Run("wait 0.1");
		// The won medal's first child turns over 0.1 seconds, while a locked medal's Rotator speed
		// must be 0, checked as speed + 1 == 1.
		Assert.NotEqual(before, ball.rotation);
		Assert.Equal(1, GameObject.Find("Medal2").transform.GetChild(0).GetComponent<Rotator>().speed + 1);
	}

	[Fact]
	public void TheSetsAreBrowsedAndTheLockedOnesSaySo()
	{
		Run("click MainParent OnPlayTutorial No", "click MainParent OnAchievements");
		Assert.Contains("achievementsCount: 1 / 5", Screen);
		// On the first of the five sets there is no left button.
		Assert.False(Game.achievementLeftButton.activeSelf);

		Run("click MainParent SetAchievement Right", "click MainParent SetAchievement Right");
		Assert.Contains("achievementsCount: 3 / 5", Screen);
		// Set 3 is locked, and the label states how many missions unlock it.
		Assert.Contains("achievementLockLabel: You have to unlock atleast [eeaa00]18[-] missions", Screen);
		Assert.True(GameObject.Find("Set3").activeSelf);

		// Three lefts from set 3 still end on set 1; the third press at the first set does not go
		// past it.
		Run("click MainParent SetAchievement Left", "click MainParent SetAchievement Left", "click MainParent SetAchievement Left");
		Assert.Contains("achievementsCount: 1 / 5", Screen);
		Assert.DoesNotContain("achievementLockLabel", Screen);
	}

	[Fact]
	public void ATappedTrophyShowsItsDetailsAndTheShareButtonOnceWon()
	{
		PlayerPrefs.SetInt("BBAchieve15", 0);
		// Marking mission 15 won makes the trophy tapped at the centre show as accomplished with a
		// Share button.
		Run("click MainParent OnPlayTutorial No", "click MainParent OnAchievements", "wait 0.1", "tap ScrollPanel 640 360");
		Assert.Contains("trophyName: 9 Lives", Screen);
		Assert.Contains("trophyDescription: You have accomplished this mission", Screen);
		Assert.Contains("shareLabel: Share", Screen);

		// ResetTrophy clears the detail view before another medal is tapped; an unwon trophy shows
		// its reward and no Share.
		Run("click TrophySelector ResetTrophy", "tap ScrollPanel 453 547");
		Assert.Contains("trophyName: First Basket", Screen);
		Assert.Contains("trophyReward: Reward +100 XP", Screen);
		Assert.DoesNotContain("shareLabel", Screen);
	}

	[Fact]
	public void TheMissionPopUpCloses()
	{
		Run("click MainParent OnPlayTutorial No", "click MainParent OnAchievements", "wait 0.1");
		Trophy first = GameObject.Find("Medal1").GetComponent<Trophy>();
		// CheckUnlock is called directly to raise the mission pop-up without winning anything in a
		// match.
		first.CheckUnlock();
		Assert.Contains("TrophyNameLabel: First Basket", Screen);

		Run("click Medal1 OnCross");
		Assert.DoesNotContain("TrophyNameLabel", Screen);
	}
}
