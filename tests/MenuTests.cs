/*
 * Runs the menu scene through host commands and checks mission choice, environment paging, locked
 * tiers with their purchase dialog, trophy ticks and tier sprites, weapon choice and the weapon
 * camera's easing. Every test begins with Open, which waits past the three-second Loading scene.
 * It then reads results through the show command or the game's static fields.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	const string Open = "wait 3.1";

	[Fact]
	public void MissionChoiceContinuesToWeaponPanelThenLevel()
	{
		Assert.Contains("label objectiveLabel: Hunt 1 Triceratops.", Start(Open, "show"));
		Do("click MissionSelector.SelectMission 1", "click MenuController.ContinueButton", "wait 0.1");
		Assert.True(Find<MenuController>().weaponPanel.activeInHierarchy);
		// The weapon follows the mission chosen: mission 1 gives weapon 1, and mission 0, below,
		// gives weapon 0.
		Assert.Equal(1, WeaponSelectBuy.weaponSelected);
		Do("click MenuController.SelectMissionButton", "click MissionSelector.SelectMission 0", "click MenuController.ContinueButton", "wait 0.1");
		Assert.Equal(0, WeaponSelectBuy.weaponSelected);
		Do("click MenuController.ContinueButton", "wait 0.1");
		// The second Continue, pressed on the weapon panel, sets loadLevels instead of opening
		// another panel.
		Assert.True(MenuController.loadLevels);
		Assert.Contains("sprite black2", Do("show"));
		Assert.Contains("label objectiveLabel: Hunt 1 Triceratops.", Do("click MenuController.GotoLoadScreen", "wait 0.1", "show"));
		Do("wait 3");
		Assert.Equal("Forest", Engine.sceneName);
	}

	[Fact]
	public void SelectMissionSetsParametersFlagsAndObjective()
	{
		// NextEnv moves from environment 0 to 1, so mission 4 there is the one flagged by
		// mB4_selected.
		Start(Open, "click MissionSelector.NextEnv", "click MissionSelector.SelectMission 4");
		Assert.Equal(new[] { 0, 2, 0, 0, 2, 0, 0, 0 }, MissionParameters.dinosRequired);
		Assert.Equal(1, MissionParameters.requiredWeapon);
		Assert.Equal(1, MissionParameters.escapeAllowance);
		Assert.Equal("Desert", MissionParameters.levelName);
		Assert.Equal(2, MenuTrophyController.trophyActive);
		Assert.True(MissionSelector.mB4_selected);
		Assert.False(MissionSelector.mA0_selected);
		Assert.Equal("Hunt 2 Parasaurs and 2 Velociraptors.", MissionSelector.longDescVar);
	}

	[Fact]
	public void EnvironmentsWrapWithoutRaisingTheDialog()
	{
		Start(Open, "click MissionSelector.PreviousEnv");
		// Paging wraps both ways over four environments: back from 0 gives 3, and three steps on
		// from 3 give 0, 1, then 2.
		Assert.Equal(3, Find<MissionSelector>().envSelected);
		Do("click MissionSelector.NextEnv", "click MissionSelector.NextEnv", "click MissionSelector.NextEnv", "wait 0.1");
		Assert.Equal(2, Find<MissionSelector>().envSelected);
		Assert.Equal("", Find<PurchaseController>().purchaseDialogAnim.moved);
		Assert.False(PurchaseController.continueAllowed);
	}

	[Theory]
	[InlineData(0, 2, "trophy2Screen")]
	[InlineData(2, 2, "trophy3Screen")]
	public void LockedTierOffersTrophyAndBlocksContinue(int env, int mission, string screen)
	{
		Start(Open, "set MissionSelector.envSelected " + env, "click MissionSelector.SelectMission " + mission, "wait 0.1");
		Assert.Contains("anim purchaseDialogObject: in", Do("show"));
		// GameObject.Find matches only active objects, so a non-null result means the tier's
		// trophy screen is up.
		Assert.True(GameObject.Find(screen) != null);
		// The open dialog pauses time; closing it below brings timeScale back to 1.
		Assert.Equal(0f, Time.timeScale);
		Do("click MenuController.ContinueButton", "click PurchaseController.PurchaseDialogClose", "wait 0.1");
		Assert.Equal(1f, Time.timeScale);
		Assert.Contains("anim purchaseDialogObject: out", Do("show"));
		// The Continue clicked while the dialog was open must not have reached the weapon panel.
		Assert.False(Find<MenuController>().weaponPanel.activeInHierarchy);
	}

	[Fact]
	public void TrophiesShowTicksAndTierPerEnvironment()
	{
		PlayerPrefs.SetInt("mA0_completed", 1);
		PlayerPrefs.SetInt("mA3_completed", 1);
		PlayerPrefs.SetInt("mC1_completed", 1);
		string screen = Start(Open, "show");
		// The trailing newline stops a longer sprite name that begins the same way from matching.
		Assert.Contains("sprite tick0\n", screen);
		Assert.Contains("sprite tick3\n", screen);
		Assert.DoesNotContain("sprite tick1\n", screen);
		Assert.Contains("sprite m1T1avail", screen);
		Assert.Contains("sprite m2Tavail_not", screen);
		// Marking trophy2 as paid changes the tier sprite from m1T1avail to m1T2avail; two NextEnv
		// clicks move to environment 2, whose ticks differ from those of environment 0.
		Billing.paid.Add("trophy2");
		screen = Do("click MenuController.SelectMissionButton", "wait 0.1", "click MissionSelector.NextEnv", "click MissionSelector.NextEnv", "show");
		Assert.Contains("sprite tick1\n", screen);
		Assert.DoesNotContain("sprite tick0\n", screen);
		Assert.Contains("sprite m1T2avail", screen);
		Assert.Contains("sprite m2Tavail_not", screen);
	}

	[Fact]
	public void WeaponChoiceWrapsAndShowsLockStateForTheMission()
	{
		Start(Open, "click MenuController.ContinueButton", "wait 0.1", "click WeaponSelectBuy.PreviousWeapon", "wait 0.1");
		string screen = Do("show");
		// PreviousWeapon on weapon 0 wraps to 3, the last of four, since NextWeapon below wraps
		// from 3 back to 0.
		Assert.Equal(3, WeaponSelectBuy.weaponSelected);
		Assert.Contains("label weaponName: CombaX Future Rifle", screen);
		// The bracketed red and green match the names that Color.ToString gives for those two
		// colours.
		Assert.Contains("label lockedText: NOT AVAILABLE FOR THIS MISSION (red)", screen);
		Assert.Contains("label playButtonText:  ", screen);
		Assert.False(PurchaseController.continueAllowed);
		screen = Do("click WeaponSelectBuy.NextWeapon", "wait 0.1", "show");
		Assert.Equal(0, WeaponSelectBuy.weaponSelected);
		Assert.Contains("label weaponInfo: Excellent stable weapon.|Semi-automatic action.", screen);
		Assert.Contains("label playButtonText: PLAY", screen);
		Assert.True(PurchaseController.continueAllowed);
		Do("click MenuController.SelectMissionButton", "click MissionSelector.SelectMission 1", "click MenuController.ContinueButton", "wait 0.1");
		// With mission 1 chosen, the weapon shown is offered for ads instead of being marked
		// unavailable, and continue stays blocked.
		Assert.Contains("label lockedText: 3 ADS TO UNLOCK (green)", Do("show"));
		Assert.False(PurchaseController.continueAllowed);
	}

	[Fact]
	public void WeaponCameraEasesFromFortyTowardsFifty()
	{
		Start(Open);
		float distance = Find<UnityStandardAssets.Utility.SmoothFollow>().distance;
		// Strictly between 40 and 50 means the easing has begun but not finished.
		Assert.InRange(distance, 40.1f, 49.9f);
		Do("click WeaponSelectBuy.NextWeapon", "wait 0.02");
		// One frame after the weapon changes, the distance reads 41 to three decimal places.
		Assert.Equal(41f, Find<UnityStandardAssets.Utility.SmoothFollow>().distance, 3);
		Do("wait 3");
		// Three more seconds bring it within 0.1 of 50.
		Assert.InRange(Find<UnityStandardAssets.Utility.SmoothFollow>().distance, 49.9f, 50f);
	}
}
