/*
 * Runs the in-game options panel. Start scales the default look sensitivity to the screen width
 * and applies the saved slider value. OptionsTouched toggles the panel, pausing time on open and
 * resuming it on close. SaveChanges, also called by Restart and Menu, stores the slider and
 * reapplies the sensitivity. The hudText object found in Start stays hidden while the panel is
 * open.
 */
using UnityEngine;
using System.Collections;

public class OptionsController : MonoBehaviour {
	
	GameObject hudText;
		
	bool optionsActive;
	public GameObject optionsPanel;
	public GEAnim optionsAnim;
	public GEAnim restartAnim;
	public GEAnim menuAnim;
	
	public UISlider slider;
	
	
	float defaultSensitivityX;
	float defaultSensitivityY;
	
	public vp_UITouchLook touchLookpad;
	
	float resScaleFactor;
			
	void Start () {
	
		//Scale for retina here!
		Debug.Log(Screen.width);
		
		// Wider screens get a smaller factor, e.g. width 2048 gives 0.65, so default X sensitivity
		// is 0.65 × 0.8 = 0.52.
		if(Screen.width > 2000)
		{
			resScaleFactor = 0.65f;	
		}
		else if(Screen.width > 1800)
		{
			resScaleFactor = 0.8f;	
		}
		else{
		resScaleFactor = 1f;
		}


		defaultSensitivityX = resScaleFactor*0.8f;
		defaultSensitivityY = resScaleFactor*0.5f;

		
			optionsActive = false;
			optionsAnim.enabled = false;	
			hudText = GameObject.FindGameObjectWithTag("HUDText");
		
	
		if(PlayerPrefs.HasKey("touchSensitivity"))	
		{
			// The preference holds tenths: a stored 7 gives slider 0.7.
			slider.value = PlayerPrefs.GetInt("touchSensitivity")/10f;
			
			touchLookpad.RotationSensitivity.x = defaultSensitivityX*slider.value;
			touchLookpad.RotationSensitivity.y = defaultSensitivityY*slider.value;

		}
		else
		{
			// With no saved value the slider shows 0.5 and scales the defaults as SaveChanges does.
			slider.value = 0.5f;
			
			touchLookpad.RotationSensitivity.x = defaultSensitivityX*slider.value;
			touchLookpad.RotationSensitivity.y = defaultSensitivityY*slider.value;
			
		}
	}
	

	
	public void OptionsTouched()
	{
		if(!optionsActive)
		{
			optionsAnim.enabled = true;			
			optionsActive = true;
			StartCoroutine(OptionsAppear());	
			hudText.SetActive(false);
		}
		else if(optionsActive)
		{
			// Time resumes before OptionsHide starts, since its WaitForSeconds runs on scaled time
			// and would not elapse at timeScale 0.
			Time.timeScale = 1;	
			StartCoroutine(OptionsHide());
			optionsActive = false;		
			SaveChanges();
			hudText.SetActive(true);
			
		}
	}
	
	
	IEnumerator OptionsAppear()
	{
		
	
		yield return new WaitForSeconds(0.01f);
		// Pausing comes after the wait for the same reason.
		Time.timeScale = 0;
		optionsAnim.MoveIn(eGUIMove.SelfAndChildren);
		restartAnim.MoveIn(eGUIMove.SelfAndChildren);
		menuAnim.MoveIn(eGUIMove.SelfAndChildren);
		optionsPanel.SetActive(true);
		
	}
	
	IEnumerator OptionsAppear2()
	{
		yield return new WaitForSeconds(1f);
		
	}
	
	IEnumerator OptionsHide()
	{
						
		yield return new WaitForSeconds(0.01f);
		optionsAnim.MoveOut(eGUIMove.SelfAndChildren);
		restartAnim.MoveOut(eGUIMove.SelfAndChildren);
		menuAnim.MoveOut(eGUIMove.SelfAndChildren);
		
	}
	
	void Update () {
	
	}
	
	
	public void SaveChanges()
	{
			// The cast truncates, so 0.55 is saved as 5 and reloads as 0.5.
			PlayerPrefs.SetInt("touchSensitivity", (int)(slider.value*10));
			touchLookpad.RotationSensitivity.x = defaultSensitivityX*slider.value;
			touchLookpad.RotationSensitivity.y = defaultSensitivityY*slider.value;
		
	}
	
	
		public void Restart()
	{
		SaveChanges();
		// timeScale carries across scene loads, so it is reset here before leaving.
		Time.timeScale = 1;		
		MenuController.loadLevels = true;
		Application.LoadLevel("Loading");
	}
	
	
	public void Menu()
	{
		SaveChanges();
		Time.timeScale = 1;		
		MenuController.loadLevels = false;
		Application.LoadLevel("Loading");
		
	}
	

	
}
