/*
 * Checks the Result screen: the won or lost label, a stats list of the non-zero kill slots, the
 * win counter for the rating prompt, the Play Again and Missions buttons, and the trophy row that
 * fills slot by slot with particles. Result skips play by setting GameController.result and
 * loading the Result scene straight from the menu, so the stats come from whatever
 * MissionParameters holds. Count tallies scene objects by name for the particle checks.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ResultTests : GameTest
{
	// Reaches Result directly from the menu, with the mission chosen there and the given outcome.
	string Result(int result, params string[] menu)
	{
		Start("wait 3.1");
		Do(menu);
		// Set before loading, so the Result scene starts with the outcome already in place.
		GameController.result = result;
		Application.LoadLevel("Result");
		return Do("wait 0.04");
	}

	static int Count(string name)
	{
		return Engine.objects.Count(o => o.name == name);
	}

	[Fact]
	public void WonMissionListsKillsThenPlaysAgainOrGoesToMissions()
	{
		// Environment 1, mission 0 is played for real: a Raptor headshot and a Parasaur body kill
		// meet both goals.
		Start("wait 3.1", "click MissionSelector.NextEnv", "click MenuController.ContinueButton", "wait 0.1", "click MenuController.ContinueButton", "click MenuController.GotoLoadScreen", "wait 3.1", "shoot Raptor head 1", "wait 0.02", "shoot Parasaur body 100", "wait 3.1");
		string screen = Do("show");
		Assert.Contains("label result: Mission Won", screen);
		// Each non-zero slot is one pipe-terminated entry, and the list ends with a blank entry.
		Assert.Contains("label stats: 1 Parasaurs|1 Velociraptors|1 Headshots| |", screen);
		Assert.Equal(1, PlayerPrefs.GetInt("MissionsWonForRating"));
		// Play Again shows the black fade sprite and sets loadLevels, so the load screen goes back
		// into the mission; Missions clears it and the load screen leads to Menu.
		Assert.Contains("sprite black", Do("wait 1.5", "click ResultScreenController.PlayAgain", "show"));
		Assert.True(MenuController.loadLevels);
		Do("click ResultScreenController.GotoLoadScreen", "wait 3.1");
		Assert.Equal("Desert", Engine.sceneName);
		Do("shoot Raptor body 100", "wait 0.02", "shoot Parasaur body 100", "wait 3.1", "wait 1.5", "click ResultScreenController.Missions");
		Assert.False(MenuController.loadLevels);
		Do("click ResultScreenController.GotoLoadScreen", "wait 3.1");
		Assert.Equal("Menu", Engine.sceneName);
	}

	[Fact]
	public void LostMissionPacksNonZeroKillsAndCountsNoWin()
	{
		// Only slot 1 (Parasaurs) and slot 7 (headshots) are non-zero, so stats show just those
		// two entries.
		MissionParameters.dinosKilled = new[] { 0, 2, 0, 0, 0, 0, 0, 1 };
		Result(0);
		string screen = Do("show");
		Assert.Contains("label result: Mission Lost", screen);
		Assert.Contains("label stats: 2 Parasaurs|1 Headshots| |", screen);
		// A loss writes neither the win count nor a completion key.
		Assert.Equal(0, PlayerPrefs.GetInt("MissionsWonForRating"));
		Assert.Equal(0, PlayerPrefs.GetInt("mA0_completed"));
	}

	[Fact]
	public void TrophyRowShowsSlotsOneByOneThenWonTrophiesWithParticles()
	{
		// With mB1 already done, winning mA1 completes a second mission in trophy 1's row.
		PlayerPrefs.SetInt("mB1_completed", 1);
		Result(1, "click MissionSelector.SelectMission 1");
		Assert.Equal(1, PlayerPrefs.GetInt("mA1_completed"));
		// Slots appear one at a time: at 0.3 seconds only slot 0 exists; 2 seconds later slot 1 is
		// shown won and slot 2 unwon.
		Do("wait 0.3");
		Assert.True(GameObject.Find("trophy1UnAvail0") != null);
		Assert.True(GameObject.Find("trophy1UnAvail1") == null);
		string output = Do("wait 2");
		Assert.True(GameObject.Find("trophy1Avail1") != null);
		Assert.True(GameObject.Find("trophy1UnAvail1") == null);
		Assert.True(GameObject.Find("trophy1UnAvail2") != null);
		Assert.True(GameObject.Find("trophy1Avail2") == null);
		Assert.Equal(3, Count("particles"));
		Assert.Equal(1, Count("particlesGray"));
		Assert.DoesNotContain("Error", output);
		// Two completed missions are not enough to unlock trophy 2.
		Assert.Equal(0, PlayerPrefs.GetInt("Trophy2Unlocked"));
	}

	[Fact]
	public void LossShowsGreyParticlesAtTheNextSlot()
	{
		Result(0);
		// After a loss the next slot gets grey particles and a log line.
		Assert.Contains("want to show gray particles and lost", Do("wait 2"));
		Assert.Equal(2, Count("particlesGray"));
		Assert.Equal(1, Count("particles"));
		Assert.True(GameObject.Find("trophy1UnAvail0") != null);
	}

	[Fact]
	public void FourthBronzeWinUnlocksTrophyTwoAndEndsTheRow()
	{
		// With this win of mA0, missions A0, A1, B0 and B1 are all complete, which unlocks trophy
		// 2 and shows the fourth slot won.
		PlayerPrefs.SetInt("mA1_completed", 1);
		PlayerPrefs.SetInt("mB0_completed", 1);
		PlayerPrefs.SetInt("mB1_completed", 1);
		string output = Result(1) + Do("wait 3");
		Assert.Equal(1, PlayerPrefs.GetInt("Trophy2Unlocked"));
		Assert.True(GameObject.Find("trophy1Avail3") != null);
		Assert.DoesNotContain("Error", output);
	}

	[Fact]
	public void FourthSilverWinUnlocksTrophyThree()
	{
		PlayerPrefs.SetInt("mA3_completed", 1);
		PlayerPrefs.SetInt("mA4_completed", 1);
		PlayerPrefs.SetInt("mB2_completed", 1);
		// Choosing mission 2 opens a purchase dialog that has to be closed; winning mA2 then
		// completes the fourth of A2, A3, A4 and B2.
		Result(1, "click MissionSelector.SelectMission 2", "wait 0.1", "click PurchaseController.PurchaseDialogClose");
		Do("wait 3.5");
		Assert.Equal(1, PlayerPrefs.GetInt("Trophy3Unlocked"));
		Assert.True(GameObject.Find("trophy2Avail3") != null);
	}
}
