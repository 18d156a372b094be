/*
 * Drives whole missions through text commands, from the menu's mission choice to the Result
 * screen, and checks player placement, progress labels, win and loss rules, reload warnings and
 * zoom sounds, hit feedback, kill slots and escapes. Play starts the game, replays the menu clicks
 * from Choose, then runs the test's own commands and returns only their output. The tests read
 * static state such as GameController.result and MissionParameters.dinosKilled, so each assertion
 * depends on the commands run before it in the same test.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MissionTests : GameTest
{
	/// <summary>
	/// The menu output is discarded, so a caller that wants to inspect the screen passes "show" as
	/// its last command.
	/// </summary>
	string Play(int env, int mission, params string[] then)
	{
		Start("wait 3.1");
		Do(Choose(env, mission));
		return Do(then);
	}

	static string[] Choose(int env, int mission)
	{
		// The two Continue clicks, with a short wait after the first, come before GotoLoadScreen;
		// the closing wait 3.1 matches the wait used after every GotoLoadScreen in these tests.
		return new[] { "click MenuController.SelectMissionButton", "wait 0.1", "set MissionSelector.envSelected " + env, "click MissionSelector.SelectMission " + mission, "click MenuController.ContinueButton", "wait 0.1", "click MenuController.ContinueButton", "click MenuController.GotoLoadScreen", "wait 3.1" };
	}

	[Fact]
	public void MissionPlacesPlayerTracksProgressAndIsWon()
	{
		// Environment 1, mission 0 has one goal each of Parasaurs and Velociraptors, each written
		// as a pipe-terminated entry in progressText.
		string screen = Play(1, 0, "show");
		Assert.Equal(new Vector3(20.5f, 0f, 30.55f), Find<GameController>().mobilePlayer.transform.position);
		Assert.Contains("label progressText: 0/1 Parasaurs|0/1 Velociraptors|", screen);
		// A met goal drops out of the label rather than showing 1/1, so only the Velociraptor
		// entry is left.
		Assert.Contains("label progressText: 0/1 Velociraptors|", Do("shoot Parasaur head 1", "wait 0.1", "show"));
		// 2.9 seconds after the last kill the result is already set while the scene is still
		// Desert; the Won label shows only after a further 0.2 seconds.
		Do("shoot Raptor body 100", "wait 2.9");
		Assert.Equal(1, GameController.result);
		Assert.Equal("Desert", Engine.sceneName);
		Assert.Contains("label result: Mission Won", Do("wait 0.2", "show"));
	}

	[Fact]
	public void LastSetGoneWithGoalsUnmetIsLost()
	{
		Billing.paid.Add("all");
		// Mission 0 is won first, then the Result screen's Missions button leads back to the menu
		// so a second mission can be chosen in the same run.
		Play(0, 0, "shoot Tricer head 1", "wait 3.2", "click ResultScreenController.Missions", "click ResultScreenController.GotoLoadScreen", "wait 3.1");
		Assert.Equal(1, GameController.result);
		Do(Choose(0, 4));
		Assert.Equal("Forest", Engine.sceneName);
		// Ten kills, two of each of the five kinds, empty the spawn sets without meeting this
		// mission's goals, so the result stays 0.
		foreach (string tag in new[] { "Tricer", "Parasaur", "Spinosaur", "Pterosaur", "Raptor", "Tricer", "Parasaur", "Spinosaur", "Pterosaur", "Raptor" })
		{
			Do("shoot " + tag + " body 100", "wait 0.02");
		}
		// Slots 0 to 4 follow Tricer, Parasaur, Spinosaur, Pterosaur and Raptor, as the other
		// tests show, so 2 here means both Pterosaurs died.
		Assert.Equal(2, MissionParameters.dinosKilled[3]);
		Assert.Equal(0, GameController.result);
		Assert.Contains("label result: Mission Lost", Do("wait 3.1", "show"));
	}

	[Fact]
	public void TimeOutIsALossEvenAfterAWin()
	{
		// Winning mA0 stores its completion key; NextEnv then moves the same mission number to the
		// Desert, whose key is mB0_completed.
		Play(0, 0, "shoot Tricer head 1", "wait 3.2");
		Assert.Equal(1, PlayerPrefs.GetInt("mA0_completed"));
		Do("click ResultScreenController.Missions", "click ResultScreenController.GotoLoadScreen", "wait 3.1", "click MissionSelector.NextEnv", "click MenuController.ContinueButton", "wait 0.1", "click MenuController.ContinueButton", "click MenuController.GotoLoadScreen", "wait 3.1");
		Assert.Equal("Desert", Engine.sceneName);
		// Waiting 300.1 seconds with no kills runs out the mission time, so it is lost and
		// mB0_completed stays 0.
		Assert.Contains("label result: Mission Lost", Do("wait 300.1", "show"));
		Assert.Equal(0, PlayerPrefs.GetInt("mB0_completed"));
	}

	[Fact]
	public void GoalMetJustBeforeTimeOutIsWon()
	{
		// missionTime is cut to 2 seconds and the Tricer dies at once, so the goal is met before
		// the limit and waiting past it still ends in a win.
		Play(0, 0, "set MissionParameters.missionTime 2", "shoot Tricer head 10");
		Assert.Contains("label result: Mission Won", Do("wait 2.5", "show"));
		Assert.Equal(1, PlayerPrefs.GetInt("mA0_completed"));
	}

	[Fact]
	public void ReloadWarningsAndZoomSounds()
	{
		Play(0, 0);
		// Eight body shots, one per loop from round 10 down to 3, leave two rounds of a 10-round
		// magazine, and the HUD holds one grey warning.
		for (int round = 10; round > 2; round--)
		{
			Do("shoot Raptor body 1", "wait 0.02");
		}
		Do("wait 0.02");
		Assert.Single(Find<HUDText>().entries);
		Assert.Equal(Color.grey, Find<HUDText>().entries[0].color);
		// Two further shots empty the magazine and add a second, red, entry.
		Do("shoot Raptor body 1", "wait 0.02", "shoot Raptor body 1", "wait 0.02");
		Assert.Equal(Color.red, Find<HUDText>().entries[1].color);
		// The first zoom click plays the sniper zoom-in sound instead of the generic one; the
		// second click plays zoom-out.
		Do("click GameController.ZoomButton");
		Assert.True(Find<GameController>().zoomInSniper.isPlaying);
		Assert.False(Find<GameController>().zoomInOther.isPlaying);
		Do("click GameController.ZoomButton");
		Assert.True(Find<GameController>().zoomOut.isPlaying);
		Assert.False(Find<GameController>().zoomInOther.isPlaying);
		// The first shot after the magazine is empty reports a reload back to 10 rounds.
		Assert.Contains("reloaded: 10 rounds", Do("shoot Raptor body 1"));
	}

	[Fact]
	public void HitFlashesScaresShowsHealthAndKillsCountInSlots()
	{
		// A 60-damage body shot leaves the Spinosaur at 0.4, consistent with 100 health, and shows
		// as a fraction on healthBar.
		Play(0, 0, "shoot Spinosaur body 60", "wait 0.02");
		Assert.Contains("slider healthBar: 0.4", Do("show"));
		// hudSurround has not moved on the hit frame; it moves in only after a further 0.1
		// seconds.
		Assert.Equal("", Find<GameController>().hudSurround.moved);
		Do("wait 0.1");
		Assert.Equal("in", Find<GameController>().hudSurround.moved);
		Assert.Contains("Body Shot", Do("shoot Spinosaur body 60", "wait 0.02", "show"));
		Assert.Equal(1, MissionParameters.dinosKilled[2]);
		// A headshot counts twice: in the Raptor's slot 4 and in the headshot slot 7.
		Assert.Contains("Headshot!", Do("shoot Raptor head 1", "wait 0.02", "show"));
		Assert.Equal(1, MissionParameters.dinosKilled[4]);
		Assert.Equal(1, MissionParameters.dinosKilled[7]);
		// spawnedNet falls with each kill: 3 after three kills, 1 after two more, then the sixth
		// kill empties the first set and the second set's 5 appear.
		Assert.Equal(new[] { 3, 0 }, Find<AgentSpawn>().spawnedNet);
		Do("shoot Parasaur body 100", "wait 0.02", "shoot Pterosaur body 100", "wait 0.02");
		Assert.Equal(new[] { 1, 0 }, Find<AgentSpawn>().spawnedNet);
		Do("shoot Tricer body 100", "wait 0.02");
		Assert.Equal(new[] { 0, 5 }, Find<AgentSpawn>().spawnedNet);
	}

	[Fact]
	public void AnimalLoopsItsSoundAndDiesWithThreeOrFourSources()
	{
		Play(0, 0);
		// The first active ragdoll is already playing its dinoSounds[2] loop when the mission
		// starts.
		Assert.True(Engine.components.OfType<CustomRagdoll>().First(r => r.gameObject.activeInHierarchy).dinoSounds[2].isPlaying);
		// Removing one AudioSource from spawnSet1's first child leaves that animal with one source
		// fewer; it must still die and be counted.
		Object.Destroy(Engine.objects.First(o => o.name == "spawnSet1").transform.GetChild(0).GetComponent<AudioSource>());
		foreach (string tag in new[] { "Parasaur", "Spinosaur", "Pterosaur", "Raptor", "Tricer", "Tricer" })
		{
			Do("shoot " + tag + " body 100", "wait 0.02");
		}
		// Both Tricer kills land in slot 0 despite the removed source.
		Assert.Equal(2, MissionParameters.dinosKilled[0]);
	}

	[Fact]
	public void ScaredAnimalsEscapeAndOverTheAllowanceTheMissionIsLost()
	{
		// The animals left after the shots escape between 14.9 and 15.1 seconds later: three of
		// them, in slots 0, 3 and 4 (Tricer, Pterosaur, Raptor).
		Play(0, 0, "shoot Parasaur body 100", "wait 0.02", "shoot Spinosaur body 100", "wait 14.9");
		Assert.Equal(0, GameController.escaped);
		Do("wait 0.2");
		Assert.Equal(3, GameController.escaped);
		Assert.Equal(new[] { 1, 0, 0, 1, 1, 0, 0, 0 }, MissionParameters.dinosEscaped);
		Do("wait 3.1");
		// Three escapes keep the mission running, so the scene is still Forest.
		Assert.Equal("Forest", Engine.sceneName);
		// Scaring the next set and letting it escape goes over the allowance, and the mission ends
		// as a loss.
		Do("shoot Raptor body 10", "wait 15.1", "wait 3.1");
		Assert.Equal("Result", Engine.sceneName);
		Assert.Equal(0, GameController.result);
	}
}
