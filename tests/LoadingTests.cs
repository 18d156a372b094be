/*
 * Checks the Loading scene's three-second hand-off to the menu, the first-use flag, loading a
 * chosen level, and the ad shown on each level load, all through host commands from a fresh
 * GameTest state.
 */
using UnityEngine;
using Xunit;

public class LoadingTests : GameTest
{
	[Fact]
	public void FreshInstallReachesMenuAfterThreeSeconds()
	{
		Start("wait 2.9");
		Assert.Equal("Loading", Engine.sceneName);
		Assert.False(PlayerPrefs.HasKey("FirstUse"));
		Do("wait 0.2");
		Assert.Equal("Menu", Engine.sceneName);
		Assert.Equal(1, PlayerPrefs.GetInt("FirstUse"));
	}

	[Fact]
	public void LoadLevelsShowsObjectiveAndLoadsChosenLevel()
	{
		Start("wait 3.1", "click MissionSelector.NextEnv", "set MenuController.loadLevels true", "click MenuController.GotoLoadScreen", "wait 0.1");
		Assert.Contains("label objectiveLabel: Hunt 1 Parasaur and 1 Velociraptor.", Do("show"));
		Do("wait 3");
		Assert.Equal("Desert", Engine.sceneName);
	}

	[Fact]
	public void AdEverySecondLevelLoadSkippableThenNotNoneOnceUnlocked()
	{
		Start("wait 3.1", "set MenuController.loadLevels true", "click MenuController.GotoLoadScreen");
		// One load cycle: wait out Loading into the level, Restart back to Loading, then wait 0.1
		// seconds.
		string[] load = { "wait 3.1", "click OptionsController.Restart", "wait 0.1" };
		Assert.Contains("not showing an ad", Do("wait 0.1"));
		string second = Do(load);
		Assert.Contains("showing skippable ad", second);
		Assert.Contains("Ad shown: defaultZone", second);
		Do(load);
		// The third load passes unchecked; the fourth, the next even-numbered one, shows the
		// unskippable zone.
		Assert.Contains("Ad shown: noSkip", Do(load));
		PlayerPrefs.SetInt("IAPUnlocked", 1);
		Do(load);
		Assert.DoesNotContain("Ad shown", Do(load));
	}
}
