/*
 * Starts Unity Ads when the platform supports it, rounds an odd AdPref1 count up to even, creates
 * RatingRequested as 0 if it is absent, then loads the Loading scene.
 */
using UnityEngine;
using GameEvents.Animation;
using UnityEngine.Advertisements;


public class InitAd : MonoBehaviour 
{
	void Start()
	{

		if(Advertisement.isSupported)
		{
			Advertisement.allowPrecache = true;
			Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
			Debug.Log("Init UnityAds");
		}
		else
		{
			Debug.Log("Platform not supported");
		}

		if(PlayerPrefs.HasKey("AdPref1"))
		{
			if(PlayerPrefs.GetInt("AdPref1")%2 != 0)
			{
				PlayerPrefs.SetInt("AdPref1", PlayerPrefs.GetInt("AdPref1") + 1);
			}
		}
		if(!PlayerPrefs.HasKey("RatingRequested"))
        {
        	PlayerPrefs.SetInt("RatingRequested",0);
        }

		Application.LoadLevel("Loading");
	}

	void Update () 
	{
	}

}
