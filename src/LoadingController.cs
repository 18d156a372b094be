/*
 * Holds a loading screen for three seconds, then opens either the chosen mission scene or the
 * menu, depending on the static MenuController.loadLevels flag set before this scene loads. Start
 * shows the mission's long description and, for players without IAPUnlocked, may show an ad on
 * mission loads.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class LoadingController : MonoBehaviour {

	float sceneTime;
	float sceneTimeReset;
	bool loadingScene;
	public UILabel objectiveLabel;

	public int justOpened;


	void Start () {
		objectiveLabel.gameObject.SetActive(true);
		objectiveLabel.text=MissionSelector.longDescVar;
		sceneTimeReset = Time.time;
		loadingScene = false;
		if(!MenuController.loadLevels){
			if(PlayerPrefs.HasKey("FirstUse")){
				objectiveLabel.gameObject.SetActive(false);
			}
			else if(!PlayerPrefs.HasKey("FirstUse")){
				objectiveLabel.gameObject.SetActive(false);
			}
		}
		// AdPref1 counts mission loads, and an ad plays only when it becomes even, with AdPref2
		// alternating the zone. Starting from 0: load 1 shows no ad; load 2 makes AdPref2 1 and
		// uses the skippable zone; load 4 makes AdPref2 2 and uses noSkip.
		if(PlayerPrefs.GetInt("IAPUnlocked")==0 && MenuController.loadLevels){
			PlayerPrefs.SetInt("AdPref1",PlayerPrefs.GetInt("AdPref1")+1);
			if(PlayerPrefs.GetInt("AdPref1")%2==0){
				PlayerPrefs.SetInt("AdPref2",PlayerPrefs.GetInt("AdPref2")+1);
				if(PlayerPrefs.GetInt("AdPref2")%2!=0){
					Debug.Log("showing skippable ad");
					if(Advertisement.isReady("defaultZone"))
						Advertisement.Show("defaultZone", new ShowOptions { resultCallback = result => {Debug.Log(result.ToString());}});
				}
				else if(PlayerPrefs.GetInt("AdPref2")%2==0){
					Debug.Log("showing non-skippable ad");
					if(Advertisement.isReady("noSkip"))
						Advertisement.Show("noSkip", new ShowOptions { resultCallback = result => {Debug.Log(result.ToString());}});
				}
			}
			else if(PlayerPrefs.GetInt("AdPref1")%2!=0){
				Debug.Log("not showing an ad");
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		sceneTime=Time.time-sceneTimeReset;
		// loadingScene keeps the load from being requested again on every frame after three
		// seconds.
		if(sceneTime>=3 & !loadingScene){
			LoadRequiredScene();
		}
	}

	public void LoadRequiredScene(){
		loadingScene=true;
		if(MenuController.loadLevels){
			Application.LoadLevel(MissionParameters.levelName);
		}
		else if(!MenuController.loadLevels){
			if(PlayerPrefs.HasKey("FirstUse")){
				objectiveLabel.gameObject.SetActive(false);
				Application.LoadLevel("Menu");
			}
			else if(!PlayerPrefs.HasKey("FirstUse")){
				objectiveLabel.gameObject.SetActive(false);
				PlayerPrefs.SetInt("FirstUse",1);
				Application.LoadLevel("Menu");
			}
		}

	}
}
