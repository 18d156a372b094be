/*
 * Checks first start: ads are initialized, AdPref1 goes from 3 to 4, RatingRequested is created as
 * 0, and Loading follows.
 */
using UnityEngine;
using Xunit;

public class StartupTests : GameTest
{
	[Fact]
	public void InitPreparesAdsAndPrefsThenLoadsLoading()
	{
		PlayerPrefs.SetInt("AdPref1", 3);
		string output = Start("wait 0.02");
		Assert.Contains("Init UnityAds", output);
		Assert.Equal(4, PlayerPrefs.GetInt("AdPref1"));
		// GetInt also returns 0 for a missing key, so HasKey shows the key was really written.
		Assert.Equal(0, PlayerPrefs.GetInt("RatingRequested"));
		Assert.True(PlayerPrefs.HasKey("RatingRequested"));
		Assert.Equal("Loading", Engine.sceneName);
	}
}
