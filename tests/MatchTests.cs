/*
 * Drives whole matches through scripted UI commands and shots, then checks the score, ball count,
 * clock, flame and power state on screen and in Global. Each test starts a mode by name ("Arcade",
 * "SingleBall", "TimeTrial") and reads results from the rendered Screen text, from PlayerPrefs
 * high-score keys and from Global fields. These tests fix the scoring rules: plain and rebound
 * baskets, the 2x and 4x streaks, power-ups, and when each mode ends.
 */
using UnityEngine;
using Xunit;

public class MatchTests : HostTest
{
	[Fact]
	public void TheLevelSelectBoxesSlideIn()
	{
		Run("click MainParent OnPlayTutorial No", "click MainParent OnSinglePlayerSelect");
		Run("wait 3");
		// After three seconds the boxes must have finished sliding, so the position is compared
		// exactly.
		Assert.Equal(new Vector3(83.9f, -283f, 0), GameObject.Find("Tournament").transform.localPosition);
	}

	[Fact]
	public void NineLivesScoresBasketsAndEndsWhenTheBallsRunOut()
	{
		StartMatch("Arcade");
		// A Net-then-Floor shot scores 4 and leaves all 9 balls, so a basket costs no ball in 9
		// Lives.
		Shot("Net", "Floor");
		Assert.Contains("score: 4", Screen);
		Assert.Contains("ballsRemaining: 9", Screen);
		Shot("Floor");
		Assert.Contains("ballsRemaining: 8", Screen);

		// With one miss already taken, eight more use up the remaining 8 balls and end the match.
		for (int i = 0; i < 8; i++)
			Shot("Floor");
		Run("click MainParent OnTrophyClose");
		string screen = Screen;
		Assert.Contains("gmStats: 10 | 1 | 1 | 0", screen);
		Assert.Contains("gmGameModeLabel: 9 Lives", screen);
		Assert.Contains("gmHighScore: 4", screen);
		// The high score is also saved under a key named after the mode, so each mode keeps its
		// own best.
		Assert.Equal(4, PlayerPrefs.GetInt("HSArcade"));
		NoScriptErrors();
	}

	[Fact]
	public void OneBallHeroEndsAtTheFirstMissAndKeepsItsOwnHighScore()
	{
		// A preset Arcade best of 50 shows that a One Ball Hero score never touches another mode's
		// key.
		PlayerPrefs.SetInt("HSArcade", 50);
		StartMatch("SingleBall");
		Shot("Board", "Net", "Floor");
		Shot("Board", "Net", "Floor");
		// Two baskets keep the single ball alive, and the two 2-point rebounds give the 4 saved at
		// the end.
		Assert.Contains("ballsRemaining: 1", Screen);
		Shot("Floor");
		Run("click MainParent OnTrophyClose");
		Assert.Contains("gmGameModeLabel: One Ball Hero", Screen);
		Assert.Equal(4, PlayerPrefs.GetInt("HSSingleBall"));
		Assert.Equal(50, PlayerPrefs.GetInt("HSArcade"));
	}

	[Fact]
	public void SixtySecondsRushEndsWhenTheClockRunsOut()
	{
		StartMatch("TimeTrial");
		int start = Global.TIME_REMAINING;
		Run("wait 10");
		Assert.Equal(start - 10, Global.TIME_REMAINING);
		Assert.Contains("timeRemaining: " + (start - 10), Screen);
		// By now the full starting time has passed, yet the game-over panel has not appeared, so
		// it only shows a short while after the clock reaches zero.
		Run("wait " + (start - 10));
		Assert.DoesNotContain("panelGameOver", Screen);
		Run("wait 2.1");
		Assert.Contains("gmGameModeLabel: 60 Seconds Rush", Screen);
		Assert.Contains("gmHighScore: 0", Screen);
	}

	[Fact]
	public void StreaksLightTheFlamesAndAMissPutsThemOut()
	{
		StartMatch("Arcade");
		Shot("Board", "Net", "Floor");
		Shot("Board", "Net", "Floor");
		Shot("Board", "Net", "Floor");
		// BASKET_POINTS goes 2 + 2 + 2 = 6 after three rebounds, and the fourth adds 4 once the 2x
		// flames are lit, giving 10.
		Assert.Equal(6, Global.BASKET_POINTS);
		Assert.True(Global.IS_2X_FLAMES_ON);
		Assert.True(Global.NET_FLAMES[0].enableEmission);
		Shot("Board", "Net", "Floor");
		Assert.Equal(10, Global.BASKET_POINTS);

		// One miss must reset the multiplier to 0 and stop the net flame emission, not just lower
		// them.
		Shot("Floor");
		Assert.False(Global.IS_2X_FLAMES_ON);
		Assert.Equal(0, Global.SCORE_MULTIPLIER);
		Assert.False(Global.NET_FLAMES[0].enableEmission);
	}

	[Fact]
	public void PerfectStreaksGiveTheFourTimesFlamesAndFillThePowerSlider()
	{
		StartMatch("Arcade");
		Shot("Net", "Floor");
		// One plain swish moves the power slider to between 0.1 and 0.15.
		Assert.InRange(Game.pointsSlider.sliderValue, 0.1f, 0.15f);
		Shot("Net", "Floor");
		Shot("Net", "Floor");
		Assert.True(Global.IS_4X_FLAMES_ON);
		Assert.Equal(4, Global.SCORE_MULTIPLIER);
		Shot("Net", "Floor");
		// Three swishes at 4 points give 12; the fourth counts at 4x, 4 * 4 = 16, so the total is
		// 28.
		Assert.Equal(28, Global.BASKET_POINTS);

		// Setting the slider near full lets one more swish fill it, which sets POWER_MULTIPLIER to
		// 2 and empties the slider again.
		Game.pointsSlider.sliderValue = 0.9f;
		Shot("Net", "Floor");
		Assert.Equal(2, Global.POWER_MULTIPLIER);
		Assert.Equal(0f, Game.pointsSlider.sliderValue, 2);
	}

	[Fact]
	public void APowerUpCountsOnAReboundThroughIt()
	{
		StartMatch("Arcade");
		Run("wait 10");
		// The active power-up is set by hand, so the rebound through it gives a known bonus.
		Global.ACTIVE_POWERUP = "ExtraBall";
		Shot("Board", "PowerUp", "Net", "Floor");
		// The extra ball lifts the count from 9 to 10, and the board power-up is hidden once it
		// has been used.
		Assert.Equal(10, Global.BALLS_REMAINING);
		Assert.Equal(1, Global.BONUS);
		Assert.False(Global.BOARD_POWERUP.activeSelf);

		Run("wait 10");
		Global.ACTIVE_POWERUP = "2x";
		Shot("Board", "PowerUp", "Net", "Floor");
		// The first rebound scored 2, and the 2x rebound doubles its 2 to 4, so the total is 6;
		// SCORE_MULTIPLIER stays 0 because the power-up does not start a streak.
		Assert.Equal(2 + 2 * 2, Global.BASKET_POINTS);
		Assert.Equal(0, Global.SCORE_MULTIPLIER);
	}

	[Fact]
	public void ExtraTimeAddsTenSeconds()
	{
		StartMatch("TimeTrial");
		Run("wait 10");
		Global.ACTIVE_POWERUP = "ExtraTime";
		// The swipe and each contact are spelled out, so the clock can be read after the power-up
		// is hit but before the Net contact awards the time.
		Run("swipe panelTouch 640 100 640 244", "wait 0.5", "contact Board", "contact PowerUp");
		int before = Global.TIME_REMAINING;
		Run("contact Net");
		Assert.InRange(Global.TIME_REMAINING, before + 9, before + 10);
	}

	[Fact]
	public void PauseContinueRestartAndMainMenu()
	{
		StartMatch("Arcade");
		Shot("Floor");
		Run("click MainParent OnPause");
		Assert.Contains("gameModeLabel: 9 Lives", Screen);
		// Pausing sets timeScale to about zero, and continuing must bring it back to exactly 1.
		Assert.True(Time.timeScale < 0.001f);
		Run("click MainParent OnContinue");
		Assert.Equal(1f, Time.timeScale);

		// After a restart an in-game trophy pop-up has to be closed before play resumes with a
		// full 9 balls.
		Run("click MainParent OnPause", "click MainParent OnRestart", "wait 1", "click MainParent OnInGameAchievementClose", "wait 4");
		Assert.Contains("ballsRemaining: 9", Screen);
		Assert.True(Global.IS_GAME_PLAYING);

		Run("click MainParent OnPause", "click MainParent OnGameOverMainMenu", "wait 1");
		Assert.Equal("Room", Application.loadedLevelName);
		Assert.Contains("[panelHome]", Screen);
		// Returning to the menu must leave one GameManager in the scene, not a second copy.
		Assert.Single(Object.FindObjectsOfType(typeof(GameManager)));
		NoScriptErrors();
	}
}
