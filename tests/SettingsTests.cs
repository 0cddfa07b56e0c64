/*
 * Checks the settings panel: sliders save volumes, quality, vibration and reflections to
 * PlayerPrefs and apply them, quality has a floor, and clearing data spares XP and multiplayer
 * plays. Sliders are set through "slide" commands, and effects are read from SoundManager,
 * QualitySettings and the sprites on screen.
 */
using UnityEngine;
using Xunit;

public class SettingsTests : HostTest
{
	[Fact]
	public void SlidersAreSavedAndApplied()
	{
		Run("click MainParent OnPlayTutorial No", "click MainParent OnSettings", "wait 0.1",
			"slide soundSlider 0.4", "slide musicSlider 0.2", "slide qualitySlider 1", "slide vibrationsSlider 0", "slide refelectionsSlider 0");

		Assert.Equal(0.4f, PlayerPrefs.GetFloat("BBSound"));
		Assert.Equal(0.4f, SoundManager.instance.basket.volume);
		// The ball-throw sound is set to 0.1 while the sound slider is at 0.4.
		Assert.Equal(0.1f, SoundManager.instance.ballThrow.volume);
		Assert.Equal(0.2f, SoundManager.instance.main.volume);
		Assert.Equal(8, QualitySettings.antiAliasing);
		// A vibration slider at 0 stores 1 under "Vibration" and shows the off button.
		Assert.Equal(1, PlayerPrefs.GetInt("Vibration"));
		Assert.Contains("vibrationsParent/vibrationsSprite: (off-btn)", Screen);
		Assert.Contains("panelSetting/reflectionsSprite: (off-btn)", Screen);
	}

	[Fact]
	public void QualityHasAFloorAndTheSlidersStartFromTheSavedValues()
	{
		PlayerPrefs.SetFloat("BBMusic", 0.3f);
		// The music slider starts at the saved 0.3, and a quality slide to 0.1 is raised to 0.33
		// with anti-aliasing 2.
		Run("click MainParent OnPlayTutorial No", "click MainParent OnSettings", "wait 0.1", "slide qualitySlider 0.1");

		Assert.Equal(0.3f, Game.musicSlider.sliderValue);
		Assert.Equal(0.33f, PlayerPrefs.GetFloat("Quality"));
		Assert.Equal(2, QualitySettings.antiAliasing);
	}

	[Fact]
	public void TheFieldOfViewToggles()
	{
		// The first toggle gives 30 and the second 45, so the default is not 30.
		Run("click MainParent SetCameraFOV");
		Assert.Equal(30f, Camera.main.fieldOfView);
		Run("click MainParent SetCameraFOV");
		Assert.Equal(45f, Camera.main.fieldOfView);
	}

	[Fact]
	public void ClearingAllDataKeepsXPAndMultiplayerPlays()
	{
		PlayerPrefs.SetInt("BasketBallTotalXP", 2500);
		PlayerPrefs.SetInt("MultiplayerPlaysRemaining", 3);
		PlayerPrefs.SetFloat("BBSound", 0.2f);
		PlayerPrefs.SetInt("HSArcade", 90);

		Run("click MainParent OnPlayTutorial No", "click MainParent OnSettings", "wait 0.1", "click MainParent ClearAllData");

		Assert.Equal(2500, PlayerPrefs.GetInt("BasketBallTotalXP"));
		Assert.Equal(3, PlayerPrefs.GetInt("MultiplayerPlaysRemaining"));
		// Clearing resets the sound volume to 1 and the Arcade high score to 0, while XP and plays
		// remain; XP is shown with a thousands separator.
		Assert.Equal(1f, PlayerPrefs.GetFloat("BBSound"));
		Assert.Equal(0, PlayerPrefs.GetInt("HSArcade"));
		Assert.Contains("xpPoints: 2,500", Screen);
	}
}
