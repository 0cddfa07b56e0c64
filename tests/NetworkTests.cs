/*
 * Covers multiplayer rooms over Photon: offline single play, joining a room where nobody else
 * comes so the computer plays, rematch requests, leaving mid-match and losing the connection. A
 * room is joined by name, the level of that name loads, and the assertions check the room's state,
 * the on-screen labels and the XP left in "BasketBallTotalXP". The NetworkManager request
 * callbacks are called directly to act as the other player. Starting XP is 500, so each XP
 * assertion reflects what the match added or took away.
 */
using UnityEngine;
using Xunit;

public class NetworkTests : HostTest
{
	[Fact]
	public void ASinglePlayerRoomReachesPlay()
	{
		StartMatch("Arcade");
		// Single-player matches run as an offline Photon room and still load the Garage level.
		Assert.True(PhotonNetwork.offlineMode);
		Assert.Equal("Garage", Application.loadedLevelName);
		Assert.True(Global.IS_GAME_PLAYING);
		Assert.Contains("[panelInGame]", Screen);
	}

	[Fact]
	public void NobodyJoinsSoTheComputerPlaysAndTheWinnerGetsTheRoomsXP()
	{
		string printed = Run("click MainParent OnPlayTutorial No", "click MainParent OnConnect", "wait 0.1");
		Assert.Contains("roomNameLabel: GaragePro", Screen);
		printed += Run("click JoinGaragePro", "wait 1");
		Assert.Contains("waitLabel: Waiting for opponent...", Screen);
		Assert.Equal("Garage", Application.loadedLevelName);

		// After 20 seconds with no opponent the room is capped at one player and closed, and the
		// computer match starts with a 5 on the network clock.
		Run("wait 20");
		Assert.Equal(1, PhotonNetwork.room.maxPlayers);
		Assert.False(PhotonNetwork.room.open);
		Assert.Contains("networkTime: 5", Screen);
		// The power slider is hidden in network matches.
		Assert.False(Global.POWER_SLIDER.gameObject.activeSelf);
		Shot("Board", "Net", "Floor");
		Run("wait 60", "click MainParent OnTrophyClose");
		Assert.Contains("gmResult: You have  WON!", Screen);
		Assert.Contains("gmXP: + 400 XP", Screen);
		Assert.Equal(500 + 100 + 200, PlayerPrefs.GetInt("BasketBallTotalXP"));
		// Completing the multiplayer match leaves 9 multiplayer plays remaining.
		Assert.Equal(9, PlayerPrefs.GetInt("MultiplayerPlaysRemaining"));
		NoScriptErrors();
	}

	[Fact]
	public void LosingToTheComputerCostsTheRoomsPrice()
	{
		StartNetworkMatch("Citypark");
		Assert.Equal("Citypark", Application.loadedLevelName);
		// The "opponent" suffix sends contacts to the computer's ball, so its Net-then-Floor shot
		// scores it 4.
		Run("wait 5", "contact Net opponent", "contact Floor opponent");
		Assert.Contains("networkPlayerScore: 4", Screen);
		Run("wait 60");
		Assert.Contains("gmResult: You have lost the Game", Screen);
		// Losing leaves 200 XP, 300 below the starting 500.
		Assert.Equal(200, PlayerPrefs.GetInt("BasketBallTotalXP"));
	}

	[Fact]
	public void TheComputerAcceptsARematchAtOnce()
	{
		StartNetworkMatch("StreetAlley");
		// With no shots on either side, 62 seconds end the match level, which gives the tie.
		Run("wait 62");
		Assert.Contains("gmResult: This Match is a Tie", Screen);
		Run("click MainParent OnRestart", "wait 8");
		Assert.True(Global.IS_GAME_PLAYING);
		Assert.Contains("networkTime: 5", Screen);
		Assert.False(Global.IS_NETWORK_RESTART_REQUESTED);
		// After a rematch with the computer, the scene holds two BasketballPlayer objects again,
		// not duplicates.
		Assert.Equal(2, Object.FindObjectsOfType(typeof(BasketballPlayer)).Length);
	}

	[Fact]
	public void ARematchAskedByTheOpponentIsAcceptedOrRefused()
	{
		StartNetworkMatch("Garage");
		Run("wait 62");
		// ShowRequestDialog stands in for a rematch request arriving from the other player.
		NetworkManager.instance.ShowRequestDialog();
		Assert.Contains("requestLabel: Your opponent wants a rematch", Screen);
		Run("click MainParent OnRestart", "wait 8");
		Assert.True(Global.IS_GAME_PLAYING);
		Assert.DoesNotContain("requestLabel", Screen);

		Run("wait 62");
		NetworkManager.instance.ShowRequestDialog();
		Run("click MainParent OnRejectRequest", "wait 1.1");
		Assert.DoesNotContain("requestLabel", Screen);
		// Refusing the request leaves the room, so PhotonNetwork.room is null after a second.
		Assert.Null(PhotonNetwork.room);
	}

	[Fact]
	public void ARematchRequestIsCancelledOrRefusedByTheOpponent()
	{
		StartNetworkMatch("Garage");
		Run("wait 62");
		// With room for two players, OnRestart waits for the other side to accept, unlike the
		// single-player room where the computer accepts at once.
		PhotonNetwork.room.maxPlayers = 2;
		Run("click MainParent OnRestart");
		Assert.Contains("waitLabel: Waiting for opponent to accept...", Screen);
		Run("click MainParent OnCancelRequest");
		Assert.False(Global.IS_NETWORK_RESTART_REQUESTED);
		Assert.DoesNotContain("waitPanelGameObject", Screen);

		// These callbacks act as the opponent refusing or cancelling, and each one shows its own
		// message.
		NetworkManager.instance.OnRequestRejected();
		Assert.Contains("errorMessageLabel: Your opponent refused the rematch", Screen);
		NetworkManager.instance.OnRequestCancel();
		Assert.Contains("errorMessageLabel: Your opponent cancelled the rematch", Screen);
	}

	[Fact]
	public void LeavingMidMatchAsksFirstAndCostsThePrice()
	{
		StartNetworkMatch("Garage");
		Run("click MainParent OnPause");
		// Pausing a network match only asks for confirmation; the game keeps playing.
		Assert.Contains("okCancelLabel", Screen);
		Assert.True(Global.IS_GAME_PLAYING);
		Run("click MainParent OnUnpause");
		Assert.DoesNotContain("okCancelLabel", Screen);

		Run("click MainParent OnPause", "click MainParent OnNetworkBackHome", "wait 3");
		// Leaving mid-match costs 100 of the starting 500 XP and returns to room selection in the
		// Room level.
		Assert.Equal(400, PlayerPrefs.GetInt("BasketBallTotalXP"));
		Assert.Equal("Room", Application.loadedLevelName);
		Assert.Contains("[roomSelectionGameObject]", Screen);
		Run("key Escape", "wait 0.1");
		Assert.Contains("[panelHome]", Screen);
		Assert.True(PhotonNetwork.offlineMode);
	}

	[Fact]
	public void ALostConnectionEndsTheMatchAndGoesBackOffline()
	{
		StartNetworkMatch("StreetAlleyPro");
		// Cutting the connection ends the match within three seconds with a 1000 XP loss and no
		// restart button.
		Run("internet off", "wait 3");
		Assert.Contains("gmResult: Network Disconnected!", Screen);
		Assert.Contains("gmXP: - 1000 XP", Screen);
		Assert.False(Game.gmRestartButton.activeSelf);

		Run("click MainParent OnGameOverMainMenu", "wait 3");
		// The stored total goes negative, 500 - 1000 = -500, so XP has no floor at zero.
		Assert.Equal(-500, PlayerPrefs.GetInt("BasketBallTotalXP"));
		Assert.Contains("[panelHome]", Screen);
		Assert.True(NetworkManager.instance.isOffLineMode);
	}

	[Fact]
	public void WithoutInternetTheConnectionFailsAndSaysSo()
	{
		Run("click MainParent OnPlayTutorial No", "internet off", "click MainParent OnConnect");
		Assert.Contains("errorMessageLabel: Unable to connect. | Please check your internet connection", Screen);
		// The failed connection clears the activity label and leaves the manager in offline mode.
		Assert.DoesNotContain("showActivityLabel", Screen);
		Assert.True(NetworkManager.instance.isOffLineMode);
	}
}
