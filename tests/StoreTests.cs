/*
 * Checks the store: unlock prices for balls, unlocking a player texture or stadium with XP,
 * choosing environment and difficulty, and the store camera moving between views. Each unlock
 * takes its price from "BasketBallTotalXP" and records a key, and the tests check both along with
 * what the screen shows.
 */
using UnityEngine;
using Xunit;

public class StoreTests : HostTest
{
	[Fact]
	public void LockedBallsCostMoreFurtherAlong()
	{
		// The first right moves to a free ball, so no lock value is shown yet.
		Run("click MainParent OnPlayTutorial No", "click MainParent OnStore", "click MainParent OnBallSelect", "click MainParent SetBallTexture Right");
		Assert.DoesNotContain("storeLockValue", Screen);
		int[] prices = { 1000, 1000, 2000, 2000, 5000, 5000, 5000, 10000, 10000, 10000, 25000, 25000, 25000 };
		foreach (int price in prices)
		{
			Run("click MainParent SetBallTexture Right");
			Assert.Contains("storeLockValue: Unlock For | [eaea00]" + price + " XP[-]", Screen);
		}
		// The last priced ball has no right button.
		Assert.False(Game.ballTextureButtonRight.activeSelf);
	}

	[Fact]
	public void UnlockingNeedsTheXPAndThenSelects()
	{
		Run("click MainParent OnPlayTutorial No", "click MainParent OnStore", "click MainParent SetPlayerTexture Right", "click MainParent UnlockSelection");
		Assert.Contains("Do you want to Buy XP ?", Screen);
		// Without enough XP no unlock key is written.
		Assert.False(PlayerPrefs.HasKey("PlayerUnlocked"));

		PlayerPrefs.SetInt("BasketBallTotalXP", 1200);
		// Stepping left and back right returns to the unlocked texture and selects it.
		Run("click MainParent HideErrorMessage", "click MainParent UnlockSelection", "click MainParent SetPlayerTexture Left", "click MainParent SetPlayerTexture Right");
		// The unlock costs 1000 of the 1200 XP and wins mission 42.
		Assert.Equal(200, PlayerPrefs.GetInt("BasketBallTotalXP"));
		Assert.True(PlayerPrefs.HasKey("BBAchieve42"));
		Assert.Equal("Red", PlayerPrefs.GetString("CurrentPlayerTexture"));
		Assert.Contains("xpPoints: 200", Screen);
	}

	[Fact]
	public void TheStadiumUnlocksAndEnvironmentsAndDifficultyAreSelected()
	{
		PlayerPrefs.SetInt("BasketBallTotalXP", 6000);
		Run("click MainParent OnPlayTutorial No", "click MainParent OnStore", "click MainParent OnEnvironmentSelect", "wait 2");
		Assert.Contains("StreetAlley/LockedSprite: (lock)", Screen);
		Assert.Equal(new Vector3(-176.6125f, -325.5673f, 0), GameObject.Find("StreetAlley").transform.localPosition);

		// The first click unlocks the stadium for 5000, so 6000 falls to 1000, and the second
		// selects it.
		Run("click MainParent SelectEnvironment StreetAlley", "click MainParent SelectEnvironment StreetAlley", "click MainParent SetDifficultyHard");
		Assert.Equal("StreetAlley", PlayerPrefs.GetString("CurrentEnvironment"));
		Assert.Equal(1000, PlayerPrefs.GetInt("BasketBallTotalXP"));
		Assert.DoesNotContain("LockedSprite", Screen);
		Assert.Equal(1, PlayerPrefs.GetInt("Difficulty"));
		// Hard is difficulty 1, and its button is tinted grey.
		Assert.Equal(Color.grey, Game.DifficultyButtons[1].GetComponent<TweenColor>().color);
	}

	[Fact]
	public void TheStoreCameraMovesToAViewAndShowsItsPanel()
	{
		Run("click MainParent OnPlayTutorial No", "click MainParent OnStore", "click StoreCamera SelectObject Ball");
		// The ball panel only turns on once the camera has reached the ball view, three seconds
		// later.
		Assert.False(Game.ballParent.activeSelf);
		Run("wait 3");
		Assert.True(Game.ballParent.activeSelf);
		Assert.True(Vector3.Distance(new Vector3(-3f, 3f, 4f), GameObject.Find("StoreCamera").transform.position) < 0.1f);

		Run("click StoreCamera SelectObject Back", "wait 3");
		Assert.False(Game.ballParent.activeSelf);
		// Back returns the camera to the origin and hides the panel again.
		Assert.True(GameObject.Find("StoreCamera").transform.position.magnitude < 0.1f);
		NoScriptErrors();
	}
}
