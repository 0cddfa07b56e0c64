/*
 * Checks the Escape key through host commands. From the in-app purchase panel, each press closes
 * the top panel in turn: first the in-app panel, then the store, then the single-player panel. A
 * press on the home screen opens a quit prompt instead of quitting. A press while connecting
 * cancels the connection and leaves the game offline.
 */
using UnityEngine;
using Xunit;

public class BackKeyTests : HostTest
{
	[Fact]
	public void TheBackKeyClosesWhatIsOpenInTurnThenAsksBeforeQuitting()
	{
		Run("click MainParent OnPlayTutorial No", "click MainParent OnSinglePlayerSelect", "click MainParent OnLevelSelect Arcade", "click MainParent OnPurchase");
		Run("key Escape");
		Assert.DoesNotContain("[panelInApp]", Screen);
		Assert.Contains("[panelStore]", Screen);
		Run("key Escape");
		Assert.Contains("[panelSinglePlayer]", Screen);
		Run("key Escape");
		Assert.Contains("[panelHome]", Screen);
		Assert.DoesNotContain("[panelSinglePlayer]", Screen);

		Run("key Escape");
		Assert.Contains("errorMessageLabel: Quitting? | Are you sure you want to exit the game ?", Screen);
		// After the prompt is dismissed, a second Escape must still not quit, and Host.Execute
		// then gives false for a click on OnBuyXP.
		Run("click MainParent HideErrorMessage", "key Escape");
		Assert.False(Engine.quitRequested);
		Assert.False(Host.Execute("click MainParent OnBuyXP"));
	}

	[Fact]
	public void TheBackKeyCancelsConnecting()
	{
		Run("click MainParent OnPlayTutorial No");
		// Shows the connecting activity straight through the game manager rather than through a
		// host command.
		Game.ShowActivity("Connecting...");
		Run("key Escape");
		Assert.DoesNotContain("showActivityLabel", Screen);
		Assert.Contains("[panelHome]", Screen);
		Assert.True(PhotonNetwork.offlineMode);
	}
}
