/*
 * Drives the main menu as a two-state screen. menuState 0 shows mission selection with environment
 * arrows, and 1 shows the weapon panel with weapon arrows and its camera. ContinueButton moves
 * forward through these states and finally sets the static loadLevels flag, which the loading
 * scene reads to choose the mission over the menu. SelectMissionButton steps back, or restores
 * purchases while in state 0. LockAll and UnlockAll rewrite unlock keys in PlayerPrefs, then
 * refresh the trophy and weapon displays.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MenuController : MonoBehaviour {

	public GEAnim topPanel;
	public GameObject weaponPanel;
	public Camera weaponCamera;
	public WeaponSelectBuy weaponSelectBuy;
	public MenuTrophyController menuTrophyController;
	public PurchaseController purchaseController;
	public GameObject weaponUIBG;
	public MissionSelector missionSelector;
	public int menuState;
	public GameObject missionSelectButton;
	public GameObject prevWep;
	public GameObject nextWep;
	public GameObject prevEnv;
	public GameObject nextEnv;
	/// <summary>
	/// Static so it survives the change to the loading scene; Start clears it whenever the menu
	/// opens, so the loading scene goes back to the menu unless ContinueButton set it again.
	/// </summary>
	public static bool loadLevels;

	public UILabel missionSelectText;


	public GameObject black2;

	public GEAnim selected0;
	public GEAnim selected1;
	public GEAnim selected2;
	public GEAnim selected3;
            public GEAnim label0;
	public GEAnim label1;
	public GEAnim label2;
	public GEAnim label3;
	public GEAnim playArrowAnim;
	public GEAnim prevEnvAnim;
	public GEAnim nextEnvAnim;


	void Start () {
		loadLevels = false;
		prevEnv.SetActive(true);
		nextEnv.SetActive(true);
		prevWep.SetActive(false);
		nextWep.SetActive(false);
		weaponCamera.enabled=false;
		weaponUIBG.SetActive(false);
		menuState=0;
		topPanel.gameObject.SetActive(false);
		weaponPanel.gameObject.SetActive(false);
		black2.gameObject.SetActive(false);
		missionSelectText.text="RESTORE\nPURCHASES";
	}

	public void LockAll(){
		PlayerPrefs.SetInt("IAPUnlocked",0);
		PlayerPrefs.SetInt("Trophy1Unlocked",0);
		PlayerPrefs.SetInt("Trophy2Unlocked",0);
		PlayerPrefs.SetInt("Trophy3Unlocked",0);
		PlayerPrefs.SetInt("Weapon1Unlocked",0);
		PlayerPrefs.SetInt("Weapon2Unlocked",0);
		PlayerPrefs.SetInt("Weapon3Unlocked",0);
		// Refills AdsToUnlock from the weapon controller's maximum; Weapon0Unlocked is left as
		// stored.
		PlayerPrefs.SetInt("AdsToUnlock", weaponSelectBuy.maxAdsToUnlock);
		// ResetCTable writes every mission completion flag and re-reads the table before the
		// trophy sprites are redrawn for the current environment.
		menuTrophyController.ResetCTable(0);
		menuTrophyController.UpdateTrophies(missionSelector.envSelected);
		weaponSelectBuy.CheckWeaponLock();
	}
	
	public void UnlockAll(){
		PlayerPrefs.SetInt("IAPUnlocked",1);
		PlayerPrefs.SetInt("Trophy1Unlocked",1);
		PlayerPrefs.SetInt("Trophy2Unlocked",1);
		PlayerPrefs.SetInt("Trophy3Unlocked",1);
		PlayerPrefs.SetInt("Weapon0Unlocked",1);
		PlayerPrefs.SetInt("Weapon1Unlocked",1);
		PlayerPrefs.SetInt("Weapon2Unlocked",1);
		PlayerPrefs.SetInt("Weapon3Unlocked",1);
		menuTrophyController.ResetCTable(1);
		menuTrophyController.UpdateTrophies(missionSelector.envSelected);
		weaponSelectBuy.CheckWeaponLock();
	}
	
	public void ContinueButton(){
		// Both checks below run in one call, yet a press in state 0 cannot fall into the state 1
		// branch, because menuState only becomes 1 inside the coroutine after its 0.01 second
		// wait.
		if(PurchaseController.continueAllowed){
			if(menuState==0){
				prevEnv.SetActive(false);
				nextEnv.SetActive(false);
				prevWep.SetActive(true);
				nextWep.SetActive(true);
				Debug.Log("opening weapons panel continue was allowed");
				missionSelector.ClearUIMoving();
				// Preselects the weapon the chosen mission requires before the selection display
				// is refreshed.
				WeaponSelectBuy.weaponSelected=MissionParameters.requiredWeapon;
				weaponSelectBuy.UpdateWeaponSelection();
				StartCoroutine(MoveInWeaponPanel());
				missionSelectButton.SetActive(true);
				missionSelectText.text="SELECT\nMISSION";
			}
			if(menuState==1){
				// Only sets the flag and hides the panel; no scene is loaded by this method.
				loadLevels=true;
				StartCoroutine(MoveOutWeaponPanel());
				weaponSelectBuy.weaponInfoObject.SetActive(false);
				weaponSelectBuy.lockedObject.SetActive(false);
				weaponSelectBuy.weaponName.gameObject.SetActive(false);
				black2.gameObject.SetActive(true);
			}
		}
	}
	

	public void GotoLoadScreen(){
		Application.LoadLevel("Loading");
	}


	public void SelectMissionButton(){
		if(menuState==1){
			weaponCamera.enabled=false;
			weaponUIBG.SetActive(false);
			menuState=0;
			topPanel.gameObject.SetActive(false);
			weaponPanel.gameObject.SetActive(false);
			missionSelector.ShowUIMoving();
			weaponSelectBuy.playButtonText.text="PLAY";
			missionSelectText.text="RESTORE\nPURCHASES";
			weaponSelectBuy.playButtonText.color=Color.white;
			weaponSelectBuy.playButtonArrow.color=Color.white;
			prevEnv.SetActive(true);
			nextEnv.SetActive(true);
			prevWep.SetActive(false);
			nextWep.SetActive(false);
		}
		else if(menuState==0){
			purchaseController.RestorePurchases();
		}
	}


	public void GlowMains(){
		StartCoroutine(GlowMainsIn());
	}
	/// <summary>
	/// After a short wait, plays the move-in animation on the selection highlights, their labels,
	/// the environment arrows and the play arrow.
	/// </summary>
	IEnumerator GlowMainsIn(){
		yield return new WaitForSeconds(0.01f);
		selected0.MoveIn(eGUIMove.SelfAndChildren);
		selected1.MoveIn(eGUIMove.SelfAndChildren);
		selected1.MoveIn(eGUIMove.SelfAndChildren);
		selected3.MoveIn(eGUIMove.SelfAndChildren);
		selected2.MoveIn(eGUIMove.SelfAndChildren);
		selected3.MoveIn(eGUIMove.SelfAndChildren);
		selected3.MoveIn(eGUIMove.SelfAndChildren);
		selected3.MoveIn(eGUIMove.SelfAndChildren);
		label0.MoveIn(eGUIMove.SelfAndChildren);
		selected1.MoveIn(eGUIMove.SelfAndChildren);
		label1.MoveIn(eGUIMove.SelfAndChildren);
		selected3.MoveIn(eGUIMove.SelfAndChildren);
		label2.MoveIn(eGUIMove.SelfAndChildren);
		selected3.MoveIn(eGUIMove.SelfAndChildren);
		label3.MoveIn(eGUIMove.SelfAndChildren);
		selected3.MoveIn(eGUIMove.SelfAndChildren);
		prevEnvAnim.MoveIn(eGUIMove.SelfAndChildren);
		selected3.MoveIn(eGUIMove.SelfAndChildren);
		nextEnvAnim.MoveIn(eGUIMove.SelfAndChildren);
		selected3.MoveIn(eGUIMove.SelfAndChildren);
		playArrowAnim.MoveIn(eGUIMove.SelfAndChildren);
		selected3.MoveIn(eGUIMove.SelfAndChildren);

	}

	public void MoveInPanel(){
		StartCoroutine(MoveInWeaponPanel());
	}
	/// <summary>
	/// The panel objects are enabled and the state switched only after the 0.01 second delay; until
	/// then menuState stays 0.
	/// </summary>
	IEnumerator MoveInWeaponPanel(){
		yield return new WaitForSeconds(0.01f);
		topPanel.MoveIn(eGUIMove.SelfAndChildren);
		topPanel.gameObject.SetActive(true);
		weaponPanel.gameObject.SetActive(true);
		weaponUIBG.SetActive(true);
		menuState=1;
		weaponCamera.enabled=true;
	}

	/// <summary>
	/// Only the top panel moves out; menuState and the panel objects stay as they are.
	/// </summary>
	IEnumerator MoveOutWeaponPanel(){
		yield return new WaitForSeconds(0.01f);
		topPanel.MoveOut(eGUIMove.SelfAndChildren);
	}
}
