/*
 * Drives the weapon selection screen. Start seeds first-run PlayerPrefs defaults and reads the
 * unlock flags. PreviousWeapon and NextWeapon step the shared weaponSelected index through 0 to 3
 * and call UpdateWeaponSelection. That method restarts the camera zoom that Update eases and shows
 * only the selected weapon model and its text. It also calls CheckWeaponLock, which re-reads the
 * flags and picks WeaponLockedAction or WeaponUnockedAction. Those two set the labels, colours and
 * PurchaseController.continueAllowed, which is true only for an unlocked weapon that matches
 * MissionParameters.requiredWeapon.
 */
using UnityEngine;
using System.Collections;

public class WeaponSelectBuy : MonoBehaviour {
	public GameObject weaponArray;
	public UILabel weaponName;
	public UILabel weaponInfo;
	public GameObject weaponInfoObject;
	public MissionSelector missionSelector;

	public MissionParameters missionParameters;

	public MenuController menuController;

	/// <summary>
	/// Static, so it is shared by all instances and kept while the program runs; PreviousWeapon and
	/// NextWeapon keep it in 0 to 3, matching the four child models and name branches.
	/// </summary>
	public static int weaponSelected;
	
	/// <summary>
	/// 1 means unlocked and 0 locked; CheckWeaponLock handles only these two, so any other stored
	/// value runs neither action and leaves the labels as they were.
	/// </summary>
	public static int weapon0Unlocked;
	public static int weapon1Unlocked;
	public static int weapon2Unlocked;
	public static int weapon3Unlocked;
	
	public UILabel topLeftText;
	public UILabel topCenterText;
	public UILabel topRightText;
	
	public UISprite topLeftButton;
	public UISprite topCenterButton;
	public UISprite weaponTick;
	public UILabel playButtonText;
	public UISprite playButtonArrow;	
	
	
	public UnityStandardAssets.Utility.SmoothFollow smoothFollow;
	
	public GameObject lockedObject;
	public UISprite lockedBorder;
	public UILabel lockedText;
	public GEAnim lockedTextAnim;
	
	public Transform leftTarget;
	public Transform rightTarget;
	public bool lerpCamera;
	float lerpFrom;
	float lerpTo;
	
	public UISprite lockIcoL;
	public UISprite lockIcoR;
	
	public int maxAdsToUnlock;
	
	void Start () {
		
		// Always overwrites the Inspector value, and is only written to AdsToUnlock when the key
		// is missing, so the stored count is never reset here.
		maxAdsToUnlock = 3;
		
		if(!PlayerPrefs.HasKey("AdsToUnlock"))
		{
			PlayerPrefs.SetInt("AdsToUnlock", maxAdsToUnlock);			
		}
		
		smoothFollow.target = weaponArray.transform;
		// The camera starts at distance 40 and Update eases it toward 50.
		lerpFrom = 40;
		lerpTo = 50;		
		smoothFollow.distance = lerpFrom;
		lerpCamera = false;
		
		// First run only: weapon 0 starts unlocked and weapons 1 to 3 locked; existing keys are
		// kept.
		if(!PlayerPrefs.HasKey("Weapon0Unlocked")) 
		{
			PlayerPrefs.SetInt("Weapon0Unlocked", 1);
		}
		if(!PlayerPrefs.HasKey("Weapon1Unlocked")) 			
		{			
			PlayerPrefs.SetInt("Weapon1Unlocked", 0);
		}		
		if(!PlayerPrefs.HasKey("Weapon2Unlocked")) 			
		{
			PlayerPrefs.SetInt("Weapon2Unlocked", 0);
		}
		if(!PlayerPrefs.HasKey("Weapon3Unlocked")) 
		{
			PlayerPrefs.SetInt("Weapon3Unlocked", 0);
		}

		weapon0Unlocked = PlayerPrefs.GetInt("Weapon0Unlocked");
		weapon1Unlocked = PlayerPrefs.GetInt("Weapon1Unlocked");		
		weapon2Unlocked = PlayerPrefs.GetInt("Weapon2Unlocked");
		weapon3Unlocked = PlayerPrefs.GetInt("Weapon3Unlocked");

		UpdateWeaponSelection();
		
	}
	
	
	void Update() {
		if(lerpCamera)
		{
			// Each frame closes a fraction deltaTime × 5 of the gap, about 0.083 at 60 fps, so 40
			// becomes about 40.8 and the distance keeps nearing 50 without reaching it.
			smoothFollow.distance = Mathf.Lerp(smoothFollow.distance, lerpTo, Time.deltaTime*5);
		}
	
	}
	
	public void PreviousWeapon()
	{
		weaponSelected--;
		
		// Wraps below the first weapon: 0 − 1 becomes 3.
		if(weaponSelected <0)
		{
			weaponSelected = 3;
		}
		menuController.MoveInPanel();
		UpdateWeaponSelection();
	}

	public void NextWeapon()
	{
		weaponSelected++;
		if(weaponSelected >3)
		{
			weaponSelected = 0;
		}
		menuController.MoveInPanel();
		UpdateWeaponSelection();
	}


	public void UpdateWeaponSelection()
	{
	
		lerpCamera = true;
		// Resetting to 40 replays the zoom for every selection.
		smoothFollow.distance = lerpFrom;
		
		CheckWeaponLock();
		
		// Deactivates every weapon model, re-enables the root, then activates only the selected
		// child; the array needs a child at each index 0 to 3.
		weaponArray.SetActiveRecursively(false);
		weaponArray.SetActive(true);
		weaponArray.transform.GetChild(weaponSelected).gameObject.SetActiveRecursively(true);

		if(weaponSelected == 0)
		{
			weaponName.text = "HK MP5";
			weaponInfo.text = "Excellent stable weapon.\nSemi-automatic action.";
		}
		if(weaponSelected == 1)
		{
			weaponName.text = "M16 Assault Rifle";
			weaponInfo.text = "Extra firepower.\nFully Automatic Weapon.";
		}
		if(weaponSelected == 2)
		{
			weaponName.text = "MK-11 Sniper Rifle";
			weaponInfo.text = "Sniper rifle with enchanced scope";
		}
		if(weaponSelected == 3)
		{
			weaponName.text = "CombaX Future Rifle";
			weaponInfo.text = "Ultimate automatic action.\nSuperior firepower.";
		}	

		TypewriterEffect typewriter = weaponInfo.gameObject.AddComponent<TypewriterEffect>();
		typewriter.charsPerSecond =100;
	
	}

	public void CheckWeaponLock()
	{

		// Re-read on each check so key changes made after Start are used.
		weapon0Unlocked = PlayerPrefs.GetInt("Weapon0Unlocked");
		weapon1Unlocked = PlayerPrefs.GetInt("Weapon1Unlocked");		
		weapon2Unlocked = PlayerPrefs.GetInt("Weapon2Unlocked");
		weapon3Unlocked = PlayerPrefs.GetInt("Weapon3Unlocked");
		
	
		if(weaponSelected == 0)
		{
			if(weapon0Unlocked == 0)
			{
				WeaponLockedAction();
			}
			else	if(weapon0Unlocked ==1)
			{
				WeaponUnockedAction();
			}
		}
		if(weaponSelected == 1)
		{
			if(weapon1Unlocked == 0)
			{
				WeaponLockedAction();
			}
			else	if(weapon1Unlocked ==1)
			{
				WeaponUnockedAction();
			}
		}
		
		if(weaponSelected == 2)
		{
			if(weapon2Unlocked == 0)
			{
				WeaponLockedAction();
			}
			else	if(weapon2Unlocked ==1)
			{
				WeaponUnockedAction();
			}
		}
		
		if(weaponSelected == 3)
		{
			if(weapon3Unlocked == 0)
			{
				WeaponLockedAction();
			}
			else	if(weapon3Unlocked ==1)
			{
				WeaponUnockedAction();
			}
		}
	}
		
	public void WeaponLockedAction()
	{	
		topLeftText.text = " ";
		topCenterText.text = " ";
		topRightText.text = "UNLOCK\n EVERYTHING";
		weaponTick.gameObject.SetActive(false);
		
		// A locked weapon shows red 'NOT AVAILABLE' when another weapon is required, or a green
		// unlock prompt when it is the required one; continue is blocked either way.
		if(weaponSelected != MissionParameters.requiredWeapon)
		{
			// The play button is only restyled when menuState is 1.
			if(menuController.menuState == 1)
			{
				playButtonText.color = Color.grey;
				playButtonArrow.color = Color.grey;				
				playButtonText.text = " ";
			}
			
			topLeftButton.color = Color.grey;
			topCenterButton.color = Color.grey;
			topLeftText.color = Color.grey;
			topCenterText.color = Color.grey;
			
			weaponInfoObject.SetActive(false);
					
			// The coroutine runs up to its wait now, and lockedObject is activated on the next
			// line before MoveIn runs.
			StartCoroutine(FlashLockedInfo());
			lockedObject.SetActive(true);
			lockedBorder.color = Color.red;
			lockedText.color = Color.red;
			lockIcoL.color = Color.red;
			lockIcoR.color = Color.red;
			lockedText.text = "NOT AVAILABLE FOR THIS MISSION";
			PurchaseController.continueAllowed = false;
		}
		else if (weaponSelected == MissionParameters.requiredWeapon)
		{
			if(menuController.menuState == 1)
			{
				playButtonText.color = Color.grey;
				playButtonArrow.color = Color.grey;
				
				playButtonText.text = " ";
			}
			topLeftButton.color = Color.green;
			topCenterButton.color = Color.green;
			
			topLeftText.color = Color.white;
			topCenterText.color = Color.white;
			
			weaponInfoObject.SetActive(false);			

			StartCoroutine(FlashLockedInfo());
			lockedObject.SetActive(true);
			lockedBorder.color = Color.green;
			lockedText.color = Color.green;
			lockIcoL.color = Color.green;
			lockIcoR.color = Color.green;
			if(weaponSelected ==1)
			{
				// Only weapon 1 shows the ads count, e.g. a stored 3 reads '3 ADS TO UNLOCK'.
				lockedText.text = PlayerPrefs.GetInt("AdsToUnlock") + " ADS TO UNLOCK";
			}
			else if(weaponSelected != 1)
			{
				lockedText.text = "UNLOCK WEAPON";
			}
			PurchaseController.continueAllowed = false;
		}
		
		
	}
		
	public void WeaponUnockedAction()
	{
		topLeftText.text = "WEAPON UNLOCKED";
		topCenterText.text = " "; 
	
	// All three trophy keys must be 1; a missing key reads as 0, giving 'UNLOCK EVERYTHING'.
	if(PlayerPrefs.GetInt("Trophy1Unlocked") == 1 && PlayerPrefs.GetInt("Trophy2Unlocked")== 1 && PlayerPrefs.GetInt("Trophy3Unlocked") == 1) 
	{
		topRightText.text = "GAME\n UNLOCKED";
	}
	else
	{
		topRightText.text = "UNLOCK\n EVERYTHING";
	}	
		weaponTick.gameObject.SetActive(true);
		
		// Only here does continueAllowed become true: the weapon is unlocked and matches the
		// mission.
		if(weaponSelected == MissionParameters.requiredWeapon)
		{
			if(menuController.menuState == 1)
			{
				playButtonText.color = Color.white;
				playButtonArrow.color = Color.white;
				playButtonText.text = "PLAY";
			}
			topLeftButton.color = Color.grey;
			topCenterButton.color = Color.grey;
		
			topLeftText.color = Color.grey;
			topCenterText.color = Color.grey;
			
			lockedObject.SetActive(false);
			weaponInfoObject.SetActive(true);
			
			PurchaseController.continueAllowed = true;
	
		}
		else if (weaponSelected != MissionParameters.requiredWeapon)
		{
			
			if(menuController.menuState == 1)
			{
				playButtonText.color = Color.grey;
				playButtonArrow.color = Color.grey;
				playButtonText.text = " ";
			}	
			
			
			topLeftButton.color = Color.grey;
			topCenterButton.color = Color.grey;
		
			topLeftText.color = Color.grey;
			topCenterText.color = Color.grey;
			
			weaponInfoObject.SetActive(false);
			lockedObject.SetActive(true);
			
			StartCoroutine(FlashLockedInfo());
			lockedBorder.color = Color.red;
			lockedText.color = Color.red;
			lockIcoL.color = Color.red;
			lockIcoR.color = Color.red;
			lockedText.text = "NOT AVAILABLE FOR THIS MISSION";
			PurchaseController.continueAllowed = false;
		}

	}
	
	IEnumerator FlashLockedInfo()
	{
		// The short wait defers MoveIn past the caller's remaining changes in the same frame.
		yield return new WaitForSeconds(0.01f);
		lockedTextAnim.MoveIn(eGUIMove.SelfAndChildren);
	}
}
