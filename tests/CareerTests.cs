/*
 * Plays the single-player career through host commands and checks its levels, checkpoints and
 * saved preferences. Level n has target 5n², so 5, 20, 45 and then 80. Completing level 3 stores
 * checkpoint 1 with the score held at that moment. The checkpoint resumes at level 4 for 500 XP,
 * and resetting clears it only after a Yes.
 */
using UnityEngine;
using Xunit;

public class CareerTests : HostTest
{
	/// <summary>
	/// Continues the tournament, scores perfectBaskets shots that touch only the net and floor,
	/// then waits 20 seconds for the level to end.
	/// </summary>
	void PlayLevel(int perfectBaskets)
	{
		Run("click MainParent ContinueTournament", "wait 1");
		for (int i = 0; i < perfectBaskets; i++)
			Shot("Net", "Floor");
		Run("wait 20");
	}

	[Fact]
	public void EachLevelHasTargetFiveNSquaredAndTheThirdSavesACheckpoint()
	{
		StartMatch("Tournament");
		Assert.Contains("tournamentTitle: New Career", Screen);
		Assert.Contains("tournamentTarget: Target : 5", Screen);

		PlayLevel(2);
		Assert.Contains("tournamentTitle: Level 1 Completed!", Screen);
		Assert.Contains("tournamentTarget: Target : 20", Screen);
		Assert.Contains("panelTournament/Star1: (star)", Screen);
		PlayLevel(3);
		Assert.Contains("tournamentTarget: Target : 45", Screen);
		Assert.Equal(0, PlayerPrefs.GetInt("TournamentCheckpoint"));
		PlayLevel(1);
		Assert.Contains("tournamentTitle: Level 3 Completed!", Screen);
		Assert.Equal(1, PlayerPrefs.GetInt("TournamentCheckpoint"));
		Assert.Equal(Global.BASKET_POINTS, PlayerPrefs.GetInt("TournamentCheckpointScore"));

		// Scoring nothing on level 4 ends the career. After the trophy panel closes, the career
		// high score equals the points carried over from level 3.
		PlayLevel(0);
		Run("click MainParent OnTrophyClose");
		Assert.Contains("gmGameModeLabel: Career", Screen);
		Assert.Equal(Global.BASKET_POINTS, PlayerPrefs.GetInt("HSTournament"));
	}

	[Fact]
	public void ACheckpointResumesForFiveHundredXPOrSaysThereIsTooLittle()
	{
		PlayerPrefs.SetInt("TournamentCheckpoint", 1);
		PlayerPrefs.SetInt("TournamentCheckpointScore", 60);
		PlayerPrefs.SetInt("BasketBallTotalXP", 400);
		StartMatch("Tournament");
		Assert.Contains("tournamentTitle: Checkpoint", Screen);
		Assert.Contains("tournamentLevel: Level : 4", Screen);
		Assert.Contains("tournamentTarget: Target : 80", Screen);

		Run("click MainParent ResumeCheckpoint", "click MainParent TounamentPopUpInput Yes", "wait 0.1");
		Assert.Contains("tournamentPopUpLabel: Oops! You don't have enough XP to continue from this checkpoint.", Screen);
		Run("wait 1");
		Assert.False(Global.IS_GAME_PLAYING);

		// 900 XP covers the 500 XP cost, so the balance drops to 400 and the resumed match starts
		// with the saved 60 points.
		PlayerPrefs.SetInt("BasketBallTotalXP", 900);
		Run("click MainParent ResumeCheckpoint", "click MainParent TounamentPopUpInput Yes", "wait 0.1");
		Assert.Equal(400, PlayerPrefs.GetInt("BasketBallTotalXP"));
		Assert.Equal(60, Global.BASKET_POINTS);
		Assert.True(Global.IS_GAME_PLAYING);
	}

	[Fact]
	public void TheCheckpointsAreReset()
	{
		PlayerPrefs.SetInt("TournamentCheckpoint", 2);
		StartMatch("Tournament");
		Run("click MainParent ResetTournament", "click MainParent TounamentPopUpInput No", "wait 0.1");
		Assert.Equal(2, PlayerPrefs.GetInt("TournamentCheckpoint"));
		Run("click MainParent ResetTournament", "click MainParent TounamentPopUpInput Yes", "wait 0.1");
		Assert.Equal(0, PlayerPrefs.GetInt("TournamentCheckpoint"));
		Assert.Contains("tournamentTitle: New Career", Screen);
	}
}
