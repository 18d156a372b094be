/*
 * Exercises the menu's purchase paths: unlock-everything paid and unpaid, the rating request,
 * weapon unlocks by ads or trophy, restoring purchases, the LockAll and UnlockAll buttons, and the
 * watch-ad button. Billing.paid decides which products the billing layer reports as bought, and
 * each test checks the PlayerPrefs flags that follow. unlockFlags lists the eight flags that a
 * full unlock sets.
 */
using UnityEngine;
using Xunit;

public class StoreTests : GameTest
{
	const string Open = "wait 3.1";
	static string[] unlockFlags = { "IAPUnlocked", "Trophy1Unlocked", "Trophy2Unlocked", "Trophy3Unlocked", "Weapon0Unlocked", "Weapon1Unlocked", "Weapon2Unlocked", "Weapon3Unlocked" };

	[Fact]
	public void UnpaidUnlockEverythingUnlocksNothingAndReloadsMenu()
	{
		Start(Open, "click PurchaseController.BuyUnlockEverything", "wait 0.1");
		// Kept so the test can show that the failed purchase reloads the menu: a destroyed Unity
		// object compares equal to null.
		PurchaseController before = Find<PurchaseController>();
		Assert.True(GameObject.Find("unlockAllScreen") != null);
		Assert.Contains("Billing: all not paid", Do("click PurchaseController.FinalisePurchase", "wait 0.02"));
		Assert.Equal(0, PlayerPrefs.GetInt("IAPUnlocked"));
		Assert.Equal(0, PlayerPrefs.GetInt("Trophy2Unlocked"));
		Assert.True(before == null);
		Assert.Equal("Menu", Engine.sceneName);
	}

	[Fact]
	public void PaidUnlockEverythingSetsEveryFlagButNoCompletion()
	{
		Billing.paid.Add("all");
		// Paying for all sets every unlock flag but marks no mission complete.
		Start(Open, "click PurchaseController.BuyUnlockEverything", "wait 0.1", "click PurchaseController.FinalisePurchase", "wait 0.1");
		foreach (string flag in unlockFlags)
		{
			Assert.Equal(1, PlayerPrefs.GetInt(flag));
		}
		Assert.Equal(0, PlayerPrefs.GetInt("mA0_completed"));
	}

	[Fact]
	public void RatingRequestOpensStoreAddress()
	{
		// Confirming the rating request opens the store page and stores RatingRequested as 1.
		string output = Start(Open, "click PurchaseController.RatingRequest", "wait 0.1", "click PurchaseController.FinalisePurchase");
		Assert.Contains("OpenURL http://play.google.com/store/apps/details?id=com.examplegames.DinoGunship&hl=en", output);
		Assert.Equal(1, PlayerPrefs.GetInt("RatingRequested"));
	}

	[Fact]
	public void ThreeAdsUnlockTheRequiredWeaponOne()
	{
		// Mission 1 needs weapon 1; each BuyWeapon shows a non-skippable ad and lowers AdsToUnlock
		// from 3, so the third ad unlocks the weapon and allows play.
		Start(Open, "click MissionSelector.SelectMission 1", "click MenuController.ContinueButton", "wait 0.1");
		Assert.Contains("Ad shown: noSkip", Do("click PurchaseController.BuyWeapon"));
		Assert.Equal(2, PlayerPrefs.GetInt("AdsToUnlock"));
		Do("click PurchaseController.BuyWeapon");
		Assert.Equal(0, PlayerPrefs.GetInt("Weapon1Unlocked"));
		Do("click PurchaseController.BuyWeapon", "wait 0.1");
		Assert.Equal(1, PlayerPrefs.GetInt("Weapon1Unlocked"));
		Assert.True(PurchaseController.continueAllowed);
		Assert.Contains("label playButtonText: PLAY", Do("show"));
	}

	[Fact]
	public void LockedWeaponTwoOffersTrophyTwo()
	{
		Billing.paid.Add("all");
		// LockAll relocks weapon 2 for mission 4; buying it points to the trophy2 product and
		// slides the dialog in.
		Start(Open, "click MenuController.SelectMissionButton", "wait 0.1", "click MissionSelector.SelectMission 4", "click MenuController.ContinueButton", "wait 0.1", "click MenuController.LockAll");
		Assert.Contains("label lockedText: UNLOCK WEAPON (green)", Do("show"));
		Do("click PurchaseController.BuyWeapon", "wait 0.1");
		Assert.Equal("trophy2", PurchaseController.buyObject);
		Assert.True(GameObject.Find("trophy2Screen") != null);
		Assert.Contains("anim purchaseDialogObject: in", Do("show"));
	}

	[Fact]
	public void RestorePurchasesAppliesOwnedProductsAndReloads()
	{
		Start(Open, "click MenuController.SelectMissionButton", "wait 0.1");
		Assert.Equal(0, PlayerPrefs.GetInt("Trophy3Unlocked"));
		Billing.paid.Add("trophy3");
		// The second click, after trophy3 is marked paid, restores that one product.
		Assert.Contains("Billing: restoring 1 product(s)", Do("click MenuController.SelectMissionButton", "wait 0.1"));
		Assert.Equal(1, PlayerPrefs.GetInt("Trophy3Unlocked"));
		// Trophy 3 also unlocks weapons 2 and 3 but leaves trophy 2 locked.
		Assert.Equal(1, PlayerPrefs.GetInt("Weapon2Unlocked"));
		Assert.Equal(1, PlayerPrefs.GetInt("Weapon3Unlocked"));
		Assert.Equal(0, PlayerPrefs.GetInt("Trophy2Unlocked"));
	}

	[Fact]
	public void LockAllAndUnlockAllSetFlagsCompletionsAndDisplay()
	{
		// UnlockAll sets every flag and every completion up to mD4 and shows ticks; LockAll below
		// clears them and resets AdsToUnlock to 3.
		string screen = Start(Open, "click MenuController.ContinueButton", "wait 0.1", "click WeaponSelectBuy.NextWeapon", "click MenuController.UnlockAll", "show");
		foreach (string flag in unlockFlags)
		{
			Assert.Equal(1, PlayerPrefs.GetInt(flag));
		}
		Assert.Equal(1, PlayerPrefs.GetInt("mD4_completed"));
		Assert.Contains("sprite tick3", screen);
		Assert.Contains("label topLeftText: WEAPON UNLOCKED (grey)", screen);
		screen = Do("click MenuController.LockAll", "show");
		Assert.Equal(0, PlayerPrefs.GetInt("Weapon1Unlocked"));
		Assert.Equal(0, PlayerPrefs.GetInt("Trophy2Unlocked"));
		Assert.Equal(0, PlayerPrefs.GetInt("mA0_completed"));
		Assert.Equal(3, PlayerPrefs.GetInt("AdsToUnlock"));
		Assert.DoesNotContain("sprite tick", screen);
		Assert.Contains("label lockedText: NOT AVAILABLE FOR THIS MISSION (red)", screen);
	}

	[Fact]
	public void WatchAdShowsTheDefaultZoneAd()
	{
		// The watch-ad button shows the default zone ad, and the output reports it finished.
		string output = Start(Open, "click AdsController.WatchAdsClicked");
		Assert.Contains("Ad shown: defaultZone", output);
		Assert.Contains("Finished", output);
	}
}
