using UnityEngine;

/// <summary>
/// In-app purchases of the store dialog, through the billing service; a paid product unlocks its
/// PlayerPrefs flags, and Restore applies every product the player owns.
/// </summary>
public class IAP : MonoBehaviour {

	public void BuyTrophy2()
	{
		Buy("trophy2");
	}

	public void BuyTrophy3()
	{
		Buy("trophy3");
	}

	public void BuyAll()
	{
		Buy("all");
	}

	public void Restore()
	{
		foreach(string product in Billing.Restore())
		{
			Unlock(product);
		}
	}

	void Buy(string product)
	{
		if(Billing.Purchase(product))
		{
			Unlock(product);
		}
	}

	void Unlock(string product)
	{
		if(product == "trophy2")
		{
			PlayerPrefs.SetInt("Trophy2Unlocked", 1);
			PlayerPrefs.SetInt("Weapon2Unlocked", 1);
		}
		if(product == "trophy3")
		{
			PlayerPrefs.SetInt("Trophy3Unlocked", 1);
			PlayerPrefs.SetInt("Weapon2Unlocked", 1);
			PlayerPrefs.SetInt("Weapon3Unlocked", 1);
		}
		// The same flags as MenuController.UnlockAll; missions are not marked complete.
		if(product == "all")
		{
			PlayerPrefs.SetInt("IAPUnlocked", 1);
			PlayerPrefs.SetInt("Trophy1Unlocked", 1);
			PlayerPrefs.SetInt("Trophy2Unlocked", 1);
			PlayerPrefs.SetInt("Trophy3Unlocked", 1);
			PlayerPrefs.SetInt("Weapon0Unlocked", 1);
			PlayerPrefs.SetInt("Weapon1Unlocked", 1);
			PlayerPrefs.SetInt("Weapon2Unlocked", 1);
			PlayerPrefs.SetInt("Weapon3Unlocked", 1);
		}
	}
}
