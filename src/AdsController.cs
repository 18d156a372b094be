using UnityEngine;

using GameEvents.Animation;

using UnityEngine.Advertisements;

public class AdsController : MonoBehaviour {


	void Start () 
	{
		
	}
    
	void Update () 
	{
	}
	public void WatchAdsClicked()
	{
	}

}
