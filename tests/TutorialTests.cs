/*
 * Plays the whole training: a miss and a basket in the first lesson, then a failed and a
 * successful rebound through the board bonus in the second. Each message pop-up has to be closed,
 * followed by a wait, before the next shot. Finishing awards the Training trophy and its XP, and
 * then returns to the Room level.
 */
using UnityEngine;
using Xunit;

public class TutorialTests : HostTest
{
	[Fact]
	public void TwoTrainingShotsThenTheTrainingTrophy()
	{
		Run("click MainParent OnPlayTutorial Yes", "wait 5");
		Assert.Contains("messageTitleLabel: Training 1 | Swipe your finger UP to shoot the ball", Screen);
		Shot("Floor");
		// A miss keeps the player in the same lesson and asks for another try.
		Assert.Contains("messagePopUpLabel: Sorry![ | Tap screen and try again", Screen);

		Run("click MainParent HideMessagePopUp", "wait 5");
		Shot("Net");
		Assert.Contains("messagePopUpLabel: WOHOO! | Tap to continue", Screen);

		Run("click MainParent HideMessagePopUp", "wait 5");
		Assert.Contains("messageTitleLabel: Training 2 | Make a rebound shot to get the bonus", Screen);
		Assert.Contains("boardSprite: 2x", Screen);
		// A basket that skips the board bonus does not count in the second lesson.
		Shot("Net", "Floor");
		Assert.Contains("Sorry!", Screen);

		Run("click MainParent HideMessagePopUp", "wait 5");
		Shot("PowerUp", "Net");
		Assert.Contains("messagePopUpLabel: AWESOME! | You are now done with the training", Screen);
		Run("click MainParent HideMessagePopUp", "wait 1");
		Assert.Contains("achvTitle: Training", Screen);
		Assert.True(PlayerPrefs.HasKey("BBAchieve19"));
		// The Training trophy adds 100 to the starting 500 XP.
		Assert.Equal(600, PlayerPrefs.GetInt("BasketBallTotalXP"));

		Run("click MainParent OnTutorialEnd", "wait 1");
		Assert.Equal("Room", Application.loadedLevelName);
		Assert.Contains("xpPoints: 600", Screen);
		NoScriptErrors();
	}
}
