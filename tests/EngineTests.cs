using UnityEngine;
using Xunit;

/// <summary>The frame loop as the scripts rely on it.</summary>
public class EngineTests : HostTest
{
	[Fact]
	public void ACoroutineStartedByNameIsStoppedByName()
	{
		StartMatch("Arcade");
		Run("wait 10");
		Assert.True(Global.BOARD_POWERUP.activeSelf);

		Run("wait 4");
		Game.StopPowerUpCoroutine();
		Run("wait 15");
		Assert.False(Global.BOARD_POWERUP.activeSelf);
	}

	[Fact]
	public void StoppingByNameLeavesACoroutineStartedByEnumerator()
	{
		Run("click MainParent OnPlayTutorial No", "click MainParent OnSinglePlayerSelect");
		Game.panelSinglePlayer.SendMessage("OnAnimationEnd");
		Run("wait 3");
		Assert.Equal(new Vector3(83.9f, -283f, 0), GameObject.Find("Tournament").transform.localPosition);
	}

	[Fact]
	public void SavedProgressSurvivesARestart()
	{
		PlayerPrefs.SetInt("BasketBallTotalXP", 3000);
		Run("click MainParent OnPlayTutorial No", "click MainParent OnStore", "click MainParent OnBallSelect",
			"click MainParent SetBallTexture Right", "click MainParent SetBallTexture Right", "click MainParent UnlockSelection");

		Host.Start(prefs);
		Assert.Equal(2000, PlayerPrefs.GetInt("BasketBallTotalXP"));
		Assert.True(PlayerPrefs.HasKey("BallUnlocked2"));
		Assert.DoesNotContain("Do you want to play the training?", Screen);
	}

	[Fact]
	public void AnInstantiatedPlayerHoldsItsBallInItsOwnHand()
	{
		StartMatch("Arcade");
		BasketballPlayer player = Object.FindObjectOfType<BasketballPlayer>();
		Assert.Same(player.transform, player.initialBallTransform.parent);
		Assert.Equal(player.initialBallTransform.position, Global.BALL.position);
		NoScriptErrors();
	}
}
