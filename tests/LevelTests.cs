/*
 * Runs a level scene through the host's text commands and checks the HUD label, the pause panel,
 * the sniper zoom, the crosshair, the trailer camera and the projectile. Play waits past the
 * three-second Loading scene and walks the menu with ToLevel into a level. It then returns only
 * the console output of the commands passed to it. Each test starts from the reset state that the
 * GameTest constructor builds, so PlayerPrefs are empty.
 */
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	/// <summary>
	/// Split on '|' into host commands: the first Continue opens the weapon panel and the second
	/// sets loadLevels, as MenuTests checks; then GotoLoadScreen and 3.1 seconds carry the Loading
	/// scene into the level.
	/// </summary>
	const string ToLevel = "click MenuController.ContinueButton|wait 0.1|click MenuController.ContinueButton|click MenuController.GotoLoadScreen|wait 3.1";

	string Play(params string[] then)
	{
		Start("wait 3.1");
		Do(ToLevel.Split('|'));
		return Do(then);
	}

	[Fact]
	public void LabelNamesTheAnimalTheHudFollows()
	{
		Assert.DoesNotContain("label dinoLabel", Play("show"));
		// A wait of 0.04 is two engine frames at the fixed 0.02-second step, run before show reads
		// the label.
		Assert.Contains("label dinoLabel: Velociraptor", Do("shoot Raptor body 10", "wait 0.04", "show"));
		Assert.Contains("label dinoLabel: Pterodactyl", Do("shoot Pterosaur body 10", "wait 0.04", "show"));
		// The same animal shot with 100 in place of 10 leaves no label at all.
		Assert.DoesNotContain("label dinoLabel", Do("shoot Pterosaur body 100", "wait 0.04", "show"));
	}

	[Fact]
	public void PausePanelPausesSavesSensitivityAndLeaves()
	{
		Play("click OptionsController.OptionsTouched", "wait 0.1");
		// Opening the panel sets timeScale to 0, so frames after it add no time to Time.time until
		// the panel closes.
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains("anim restartAnim: in", Do("show"));
		Assert.Equal(new Vector2 { x = 0.4f, y = 0.25f }, Find<vp_UITouchLook>().RotationSensitivity);
		string screen = Do("click OptionsController.OptionsTouched", "wait 0.1", "show");
		Assert.Equal(1f, Time.timeScale);
		Assert.Contains("anim optionsAnim: out", screen);
		Assert.Contains("anim restartAnim: out", screen);
		Assert.Contains("anim menuAnim: out", screen);
		Assert.Equal(5, PlayerPrefs.GetInt("touchSensitivity"));
		Assert.Equal(new Vector2 { x = 0.4f, y = 0.25f }, Find<vp_UITouchLook>().RotationSensitivity);
		// The slider is changed but the panel is not closed before Restart, and the reloaded
		// level's slider reads 0.5, not 0.57.
		Do("set OptionsController.slider.value 0.57", "click OptionsController.Restart", "wait 0.02");
		Assert.Equal("Loading", Engine.sceneName);
		Do("wait 3.1");
		Assert.Equal(0.5f, Find<OptionsController>().slider.value);
		Do("click OptionsController.OptionsTouched", "wait 0.1", "click OptionsController.Menu", "wait 3.1");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("Menu", Engine.sceneName);
	}

	[Fact]
	public void SniperZoomSwitchesCrosshairAndFieldOfView()
	{
		Play("set vp_FPPlayerEventHandler.Zoom.Active true", "wait 0.02");
		UFPS.SniperScriptMobile sniper = Find<UFPS.SniperScriptMobile>();
		Assert.False(sniper.DefaultCrosshairUI.activeSelf);
		Assert.True(sniper.SniperCrosshairUI.transform.GetChild(0).gameObject.activeSelf);
		Assert.Equal(9f, Find<vp_FPCamera>().RenderingFieldOfView);
		Assert.Equal(0f, Find<vp_FPCamera>().ShakeSpeed);
		Do("set vp_FPPlayerEventHandler.Zoom.Active false", "wait 0.02");
		Assert.True(sniper.DefaultCrosshairUI.activeSelf);
		Assert.False(sniper.SniperCrosshairUI.activeSelf);
		Assert.Equal(60f, Find<vp_FPCamera>().RenderingFieldOfView);
		Assert.Equal(0.1f, Find<vp_FPCamera>().ShakeSpeed);
	}

	[Fact]
	public void CrosshairShowsAndGrowsOnSomethingAndHidesOnNothing()
	{
		Play("look -");
		// show prints the member as "name = value"; the text after " = " is the flag's value.
		Assert.Equal("False", Do("show UICrossHairOverride.m_ShowCrosshair").Split(" = ")[1].Trim());
		Do("look crosshair");
		Assert.Equal(new Vector3(1f, 1f, 1f), Find<UFPS.UICrossHairOverride>().transform.localScale);
		Assert.Contains("= True", Do("show UICrossHairOverride.m_ShowCrosshair"));
		Do("look tree");
		Assert.Equal(new Vector3(2f, 2f, 2f), Find<UFPS.UICrossHairOverride>().transform.localScale);
		Assert.Contains("= tree", Do("show Renderer.material.mainTexture"));
		Do("look -", "set vp_FPPlayerEventHandler.Zoom.Active true", "look tree");
		Assert.Contains("= False", Do("show UICrossHairOverride.m_ShowCrosshair"));
	}

	[Fact]
	public void TrailerModeHidesPlayerCameraAndUi()
	{
		Play("set TrailerCamera.trailerMode true", "wait 0.02");
		Assert.False(Find<GameController>().mobilePlayer.activeSelf);
		Assert.False(Find<GameController>().nguiRoot.activeSelf);
		Do("set TrailerCamera.trailerMode false", "wait 0.02");
		Assert.True(Find<GameController>().mobilePlayer.activeSelf);
		Assert.Contains("label progressText", Do("show"));
	}

	[Fact]
	public void ProjectileMovesAlongXAndLogsOnlyTargetZoneOne()
	{
		Play();
		Projectile projectile = Find<Projectile>();
		Assert.Equal(new Vector3(4f, 0f, 0f), projectile.body.velocity);
		Collider zone = new GameObject("zone").AddComponent<Collider>();
		string output = Output(() =>
		{
			// Engine never sends trigger messages, so the handler is called directly: first with
			// an untagged zone, which must log nothing, then with the zone tagged TargetZone1.
			projectile.OnTriggerEnter(zone);
			zone.tag = "TargetZone1";
			projectile.OnTriggerEnter(zone);
		});
		// Environment.NewLine is used because Debug.Log goes through Console.WriteLine; an exact
		// match proves that exactly one line was logged.
		Assert.Equal("hitZone" + System.Environment.NewLine, output);
	}
}
