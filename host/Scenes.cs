// The game's scenes, built in code from its scripts with every reference that they read filled in.
// Missing art is a blank object; a widget is an object named after the field that holds it.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityStandardAssets.Utility;
using UFPS;

public static class Scenes
{
	// Widget types get an object of their own for each field; other scripts are shared in a scene.
	static Type[] widgets = { typeof(UILabel), typeof(UISprite), typeof(UISlider), typeof(GEAnim), typeof(AudioSource), typeof(Camera), typeof(Transform) };

	public static void Register()
	{
		Engine.scenes["Init"] = () => Make("InitAd").AddComponent<InitAd>();
		Engine.scenes["Loading"] = () => Fill(Make("LoadingController").AddComponent<LoadingController>());
		Engine.scenes["Menu"] = Menu;
		foreach (string level in MissionSelector.levelNames)
		{
			Engine.scenes[level] = Level;
		}
		Engine.scenes["Result"] = Result;
	}

	static GameObject Make(string name, string tag = null, GameObject parent = null)
	{
		GameObject made = new GameObject(name);
		made.tag = tag ?? made.tag;
		made.transform.parent = parent == null ? null : parent.transform;
		return made;
	}

	static GameObject Group(GameObject parent, params string[] names)
	{
		foreach (string name in names)
		{
			Make(name, null, parent);
		}
		return parent;
	}

	/// <summary>
	/// Fills each null public field that holds an object: with the object named after the field,
	/// else the scene's script of that type, else a new object named after the field.
	/// </summary>
	static void Fill(params Component[] scripts)
	{
		foreach (Component script in scripts)
		{
			foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				Type type = field.FieldType;
				if (field.GetValue(script) != null || !(type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type)))
				{
					continue;
				}
				GameObject named = Engine.objects.Find(o => o.name == field.Name);
				if (type == typeof(GameObject))
				{
					field.SetValue(script, named ?? Make(field.Name));
					continue;
				}
				Component shared = widgets.Contains(type) ? null : Engine.components.FirstOrDefault(type.IsInstanceOfType);
				if (named != null)
				{
					shared = named.GetComponents<Component>().FirstOrDefault(type.IsInstanceOfType) ?? named.AddComponent(type);
				}
				field.SetValue(script, shared ?? Make(field.Name).AddComponent(type));
			}
		}
	}

	static void Menu()
	{
		MenuTrophyController trophies = Make("MenuTrophyController").AddComponent<MenuTrophyController>();
		WeaponSelectBuy weapons = Make("WeaponSelectBuy").AddComponent<WeaponSelectBuy>();
		weapons.weaponArray = Group(Make("weaponArray"), "MP5", "M16", "MK-11", "CombaX");
		GameObject camera = Make("weaponCamera");
		camera.AddComponent<Camera>();
		camera.AddComponent<SmoothFollow>();
		PurchaseController purchase = Make("PurchaseController").AddComponent<PurchaseController>();
		Make("IAP").AddComponent<IAP>();
		Make("AdsController").AddComponent<AdsController>();
		MenuController menu = Make("MenuController").AddComponent<MenuController>();
		MissionSelector missions = Make("MissionSelector").AddComponent<MissionSelector>();

		missions.missionPanel = Group(Make("missionPanel"), "objectiveLabel").AddComponent<GEAnim>();
		Group(Make("missionSelectButton"), "missionSelectText");
		GameObject panel = Group(Make("weaponPanel"), "weaponName", "topLeftText", "topCenterText", "topRightText", "topLeftButton", "topCenterButton", "weaponTick", "playButtonText", "playButtonArrow", "lockedTextAnim");
		Group(Make("weaponInfoObject", null, panel), "weaponInfo");
		Group(Make("lockedObject", null, panel), "lockedBorder", "lockedText", "lockIcoL", "lockIcoR");
		GameObject dialog = Group(Make("purchaseDialogObject"), "trophy2Screen", "trophy3Screen", "unlockAllScreen", "ratingRequestScreen", "purchaseButtonLabel");
		purchase.purchaseDialogAnim = dialog.AddComponent<GEAnim>();
		Make("black2").AddComponent<UISprite>();
		Fill(trophies, weapons, purchase, menu, missions);
		// Inspector state: the play button reads PLAY.
		weapons.playButtonText.text = "PLAY";
	}

	static void Level()
	{
		GameObject ui = Group(Make("RootUI NGUI"), "DefaultCrosshairUI", "optionsPanel", "optionsAnim", "restartAnim", "menuAnim", "slider", "hudSurround");
		Group(Make("SniperCrosshairUI", null, ui), "scope");
		Make("hudInfo", "HUDInfo", ui).AddComponent<HUDText>();
		Make("progressText", "Progress", ui).AddComponent<UILabel>();
		GameObject healthBar = Make("healthBar", "HUDText", ui);
		healthBar.AddComponent<UIFollowTarget>().enabled = false;
		healthBar.AddComponent<UISlider>();
		Make("dinoLabel", "DinoLabel", ui).AddComponent<UILabel>();
		Make("helicopter", "Helicopter").transform.position = new Vector3(20f, 0f, 30f);
		Make("waypoint1", "Waypoint1");

		GameObject player = Make("mobilePlayer", "Player");
		player.AddComponent<vp_FPPlayerEventHandler>().CurrentWeaponAmmoCount.Set(10);
		player.AddComponent<vp_WeaponHandler>();
		GameObject fpsCamera = Make("FPSCamera", null, player);
		fpsCamera.AddComponent<Camera>();
		fpsCamera.AddComponent<vp_FPCamera>();

		GameObject controller = Make("GameController", "GameController");
		GameController game = controller.AddComponent<GameController>();
		controller.AddComponent<AgentSpawn>().spawnSets = new[] { SpawnSet(0), SpawnSet(1) };
		game.terrainA = Make("terrain");
		game.nguiRoot = ui;

		vp_UIManager manager = Make("vp_UIManager").AddComponent<vp_UIManager>();
		GameObject crosshair = Make("crosshair", null, ui);
		crosshair.AddComponent<Renderer>().material.mainTexture = new Texture { name = "crosshair" };
		crosshair.AddComponent<UICrossHairOverride>().EnemyCrosshair = new Texture { name = "enemyCrosshair" };
		SniperScriptMobile sniper = Make("SniperScriptMobile").AddComponent<SniperScriptMobile>();
		OptionsController options = Make("OptionsController").AddComponent<OptionsController>();
		Make("DinoLabel").AddComponent<DinoLabel>();
		Make("TrailerCamera").AddComponent<TrailerCamera>();
		GameObject projectile = Make("projectile");
		projectile.AddComponent<Rigidbody>();
		projectile.AddComponent<Projectile>();
		Fill(game, manager, sniper, options);
	}

	/// <summary>
	/// An inactive template holding one animal of each huntable species, all within 50 units.
	/// </summary>
	static GameObject SpawnSet(int set)
	{
		GameObject template = Make("spawnSet" + set);
		template.SetActive(false);
		string[] species = { "Tricer", "Parasaur", "Spinosaur", "Pterosaur", "Raptor" };
		for (int i = 0; i < species.Length; i++)
		{
			GameObject animal = Make(species[i], species[i], template);
			animal.transform.position = new Vector3(i * 5f, 0f, 40f + set * 5f);
			animal.AddComponent<vp_DamageHandler>();
			animal.AddComponent<CustomRagdoll>();
			for (int s = 0; s < 4; s++)
			{
				animal.AddComponent<AudioSource>();
			}
			animal.AddComponent<Animator>();
			animal.AddComponent<NavMeshAgent>();
			animal.AddComponent<CapsuleCollider>();
			animal.AddComponent<ScareBehaviour>();
			GameObject head = Make("Head", "Head", animal);
			head.AddComponent<vp_DamageHandler>();
			head.AddComponent<CapsuleCollider>().isTrigger = true;
		}
		return template;
	}

	static void Result()
	{
		ResultScreenController screen = Make("ResultScreenController").AddComponent<ResultScreenController>();
		ResultTrophies trophies = Make("ResultTrophies").AddComponent<ResultTrophies>();
		screen.resultText = Make("result").AddComponent<UILabel>();
		Make("black").AddComponent<UISprite>();
		Transform[] stands = new Transform[8];
		for (int i = 0; i < stands.Length; i++)
		{
			stands[i] = Make("trophyStand" + i).transform;
			stands[i].position = new Vector3(i * 2f, 0f, 10f);
		}
		int[] slots = { 4, 8, 8 };
		for (int tier = 1; tier <= 3; tier++)
		{
			foreach (string kind in new[] { "Avail", "UnAvail" })
			{
				GameObject set = Make("trophySet" + tier + kind);
				set.AddComponent<GEAnim>();
				for (int i = 0; i < slots[tier - 1]; i++)
				{
					GameObject slot = Make("trophy" + tier + kind + i, null, set);
					slot.AddComponent<GEAnim>();
					slot.AddComponent<UIFollowTarget>().target = stands[i];
				}
			}
		}
		Fill(screen, trophies);
	}
}
