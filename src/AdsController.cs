/*
 * Shows the "defaultZone" ad on a button call when it is ready, and logs the show result.
 */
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
		if(Advertisement.isReady("defaultZone"))
			Advertisement.Show("defaultZone", new ShowOptions { resultCallback = result => {Debug.Log(result.ToString());}});
	}

}
