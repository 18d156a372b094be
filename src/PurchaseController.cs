/*
 * Runs a modal purchase dialog that offers trophy packs, an unlock-everything pack or a rating
 * request, and gates locked weapons behind ads or trophy purchases. Each entry method hides all
 * four screens, shows one, stores the choice in the static buyObject and opens the dialog.
 * FinalisePurchase later reads buyObject to decide what to do. Opening the dialog pauses the game
 * through Time.timeScale, so the close paths reset it to 1 before starting their exit coroutines.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Advertisements;

public class PurchaseController : MonoBehaviour
{
	public MenuTrophyController menuTrophyController;
	public MissionSelector missionSelector;
	public WeaponSelectBuy weaponSelectBuy;
	public GameObject purchaseDialogObject;
	public GEAnim purchaseDialogAnim;
	/// <summary>
	/// Holds "trophy2", "trophy3", "all" or "rating"; any other value makes FinalisePurchase only
	/// refresh the menus.
	/// </summary>
	public static string buyObject;
	public static bool continueAllowed;
	public static bool envsJustChanged;
	public GameObject trophy2Screen;
	public GameObject trophy3Screen;
	public GameObject unlockAllScreen;
	public GameObject ratingRequestScreen;
	public UILabel purchaseButtonLabel;
	public IAP iap;
	
	private void Awake()
	{
		purchaseDialogAnim.enabled = false;
		purchaseDialogObject.SetActive(false);
		DeactivateAllPurchaseScreens();
	}
	
	public void BuyUnlockEverything()
	{
		DeactivateAllPurchaseScreens();
		unlockAllScreen.SetActive(true);
		buyObject = "all";
		purchaseButtonLabel.text = "PURCHASE";
		Debug.Log("trying to unlock everything");
		PurchaseDialogPopup();
	}
	
	public void RatingRequest()
	{
		DeactivateAllPurchaseScreens();
		ratingRequestScreen.SetActive(true);
		buyObject = "rating";
		purchaseButtonLabel.text = "RATE NOW";
		PurchaseDialogPopup();
	}
	
	/// <summary>
	/// Shows the offer for trophy tier 2 or 3 when that tier is active but its PlayerPrefs flag is
	/// still 0, which is also what GetInt returns for a missing key. With envsJustChanged set, the
	/// screen and buyObject are still prepared and continueAllowed is still cleared, but the dialog
	/// does not pop up.
	/// </summary>
	public void CheckPurchaseReq()
	{
		if (PlayerPrefs.GetInt("Trophy2Unlocked") == 0 && MenuTrophyController.trophyActive == 2)
		{
			DeactivateAllPurchaseScreens();
			trophy2Screen.SetActive(true);
			continueAllowed = false;
			buyObject = "trophy2";
			if (!envsJustChanged)
			{
				PurchaseDialogPopup();
			}
			Debug.Log("trying to unlock t2");
		}
		if (PlayerPrefs.GetInt("Trophy3Unlocked") == 0 && MenuTrophyController.trophyActive == 3)
		{
			DeactivateAllPurchaseScreens();
			trophy3Screen.SetActive(true);
			continueAllowed = false;
			buyObject = "trophy3";
			if (!envsJustChanged)
			{
				PurchaseDialogPopup();
			}
			Debug.Log("trying to unlock t3");
		}
	}
	
	/// <summary>
	/// Counts one watched ad off AdsToUnlock: 2 becomes 1 on the first call and 0 on the second,
	/// and reaching 0 sets Weapon1Unlocked. A counter at 0 or below is left alone, and the weapon
	/// list is refreshed in every case.
	/// </summary>
	public void LongAdComplete()
	{
		if (PlayerPrefs.GetInt("AdsToUnlock") > 0)
		{
			PlayerPrefs.SetInt("AdsToUnlock", PlayerPrefs.GetInt("AdsToUnlock") - 1);
			if (PlayerPrefs.GetInt("AdsToUnlock") == 0)
			{
				PlayerPrefs.SetInt("Weapon1Unlocked", 1);
			}
		}
		weaponSelectBuy.UpdateWeaponSelection();
	}
	
	/// <summary>
	/// Each branch fires only when the selected weapon is the one the mission requires and it is
	/// still locked. Weapon 1 is paid for with ads. Weapons 2 and 3 open whichever trophy pack is
	/// still unbought, tier 2 first, and do nothing once both are owned.
	/// </summary>
	public void BuyWeapon()
	{
		if (WeaponSelectBuy.weaponSelected == MissionParameters.requiredWeapon && PlayerPrefs.GetInt("Weapon1Unlocked") == 0 && WeaponSelectBuy.weaponSelected == 1)
		{
			if (PlayerPrefs.GetInt("AdsToUnlock") > 0)
			{
				continueAllowed = false;
				if (Advertisement.isReady("noSkip"))
				{
					Advertisement.Show("noSkip", new ShowOptions
					{
						resultCallback = delegate(ShowResult result)
						{
							Debug.Log(result.ToString());
						}
					});
				}
				// Called right after the show request rather than from the result callback, which
				// only logs the result.
				LongAdComplete();
			}
		}
		if (PlayerPrefs.GetInt("Weapon2Unlocked") == 0 && WeaponSelectBuy.weaponSelected == 2 && WeaponSelectBuy.weaponSelected == MissionParameters.requiredWeapon)
		{
			if (PlayerPrefs.GetInt("Trophy2Unlocked") == 0)
			{
				continueAllowed = false;
				buyObject = "trophy2";
				DeactivateAllPurchaseScreens();
				trophy2Screen.SetActive(true);
				purchaseButtonLabel.text = "PURCHASE";
				PurchaseDialogPopup();
			}
			else if (PlayerPrefs.GetInt("Trophy3Unlocked") == 0)
			{
				continueAllowed = false;
				buyObject = "trophy3";
				DeactivateAllPurchaseScreens();
				trophy3Screen.SetActive(true);
				purchaseButtonLabel.text = "PURCHASE";
				PurchaseDialogPopup();
			}
		}
		if (PlayerPrefs.GetInt("Weapon3Unlocked") == 0 && WeaponSelectBuy.weaponSelected == 3 && WeaponSelectBuy.weaponSelected == MissionParameters.requiredWeapon)
		{
			if (PlayerPrefs.GetInt("Trophy2Unlocked") == 0)
			{
				continueAllowed = false;
				buyObject = "trophy2";
				DeactivateAllPurchaseScreens();
				trophy2Screen.SetActive(true);
				purchaseButtonLabel.text = "PURCHASE";
				PurchaseDialogPopup();
			}
			else if (PlayerPrefs.GetInt("Trophy3Unlocked") == 0)
			{
				continueAllowed = false;
				buyObject = "trophy3";
				DeactivateAllPurchaseScreens();
				trophy3Screen.SetActive(true);
				purchaseButtonLabel.text = "PURCHASE";
				PurchaseDialogPopup();
			}
		}
	}
	
	/// <summary>
	/// Trophy and all-pack purchases go through the IAP component and then load the Menu scene; the
	/// rating choice records RatingRequested and opens the store page.
	/// </summary>
	public void FinalisePurchase()
	{
		Debug.Log("trying to finalise purchase");
		if (buyObject == "trophy2")
		{
			iap.BuyTrophy2();
			Application.LoadLevel("Menu");
		}
		if (buyObject == "trophy3")
		{
			iap.BuyTrophy3();
			Application.LoadLevel("Menu");
		}
		if (buyObject == "all")
		{
			iap.BuyAll();
			Application.LoadLevel("Menu");
		}
		if (buyObject == "rating")
		{
			PlayerPrefs.SetInt("RatingRequested", 1);
			Application.OpenURL("http://play.google.com/store/apps/details?id=com.examplegames.DinoGunship&hl=en");
		}
		// Unpauses before the exit coroutine starts, because its WaitForSeconds counts scaled time
		// and would never elapse at a time scale of 0.
		Time.timeScale = 1f;
		menuTrophyController.UpdateTrophies(missionSelector.envSelected);
		missionSelector.UpdateMission();
		weaponSelectBuy.UpdateWeaponSelection();
		StartCoroutine(PurchaseDialogMoveOutPurchased());
	}
	
	public void PurchaseDialogPopup()
	{
		purchaseDialogAnim.enabled = true;
		StartCoroutine(PurchaseDialogMoveIn());
	}
	
	/// <summary>
	/// timeScale is set to 0 only after the wait, since a WaitForSeconds under a zero time scale
	/// would never end.
	/// </summary>
	private IEnumerator PurchaseDialogMoveIn()
	{
		yield return new WaitForSeconds(0.01f);
		Time.timeScale = 0f;
		purchaseDialogAnim.MoveIn(eGUIMove.SelfAndChildren);
		purchaseDialogObject.SetActive(true);
	}
	
	public void PurchaseDialogClose()
	{
		Time.timeScale = 1f;
		StartCoroutine(PurchaseDialogMoveOut());
	}
	
	private IEnumerator PurchaseDialogMoveOut()
	{
		yield return new WaitForSeconds(0.01f);
		purchaseDialogAnim.MoveOut(eGUIMove.SelfAndChildren);
		purchaseDialogAnim.enabled = false;
	}
	
	/// <summary>
	/// After the wait this refreshes trophies, missions and weapons a second time, then reopens
	/// progress through continueAllowed before the dialog slides out.
	/// </summary>
	private IEnumerator PurchaseDialogMoveOutPurchased()
	{
		Debug.Log("purchased");
		yield return new WaitForSeconds(0.01f);
		menuTrophyController.UpdateTrophies(missionSelector.envSelected);
		missionSelector.UpdateMission();
		weaponSelectBuy.UpdateWeaponSelection();
		continueAllowed = true;
		purchaseDialogAnim.MoveOut(eGUIMove.SelfAndChildren);
		purchaseDialogAnim.enabled = false;
	}
	
	public void DeactivateAllPurchaseScreens()
	{
		trophy2Screen.SetActive(false);
		trophy3Screen.SetActive(false);
		unlockAllScreen.SetActive(false);
		ratingRequestScreen.SetActive(false);
	}
	
	public void RestorePurchases()
	{
		iap.Restore();
		Application.LoadLevel("Menu");
	}
	
	private void Update()
	{
	}
}
