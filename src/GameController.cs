/*
 * Runs a hunting mission. On start it spawns the terrain, places the player beside the helicopter,
 * zeroes the shared kill and escape counters and sets the starting weapon from MissionParameters.
 * CustomRagdoll calls startHUDFlash on a hit and CheckKilled on a death. CheckKilled rebuilds the
 * progress text and loads the Result scene after three seconds once every kill target is met or
 * the last spawn set is exhausted, while CheckEscaped applies the escape allowance. Each frame it
 * ends the mission when scene time reaches the mission time and posts reload prompts based on the
 * ammo count. The static result tells the Result scene which outcome to show.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using GameEvents.Animation;




public class GameController : MonoBehaviour 
{
	public GameObject terrainA;

	public HUDText hudInfo;

	public GameObject nguiRoot;

	//This is intitial spawn of player. 
	public GameObject mobilePlayer;

	//Controls what the Results screen shows. i.e. at the end of game, you need to have achieved certain amount of kills.
	public static int result;

	GameObject wayPoint1;
	Vector3 waypointOffset;
	GameObject helicopter;
	Vector3 helicopterOffset;
	Vector3 helicopterRot;

	public vp_WeaponHandler mobilePlayerWeapon;
	
	private vp_FPPlayerEventHandler m_Player;
	/// <summary>
	/// Latch so that each reload prompt posts only once; it is cleared at 10 rounds and at 1 round
	/// and set whenever a prompt is posted.
	/// </summary>
	private bool reloadOnlyOnce = false;
	private bool zoomed = false;
	public AudioSource zoomInSniper;
	public AudioSource zoomInOther;
	public AudioSource zoomOut;
	public GEAnim hudSurround;
	//Variables for Results screen.
	public static int escaped = 0;
	public UILabel progressText;
	public string[] killedNames;
	public string[] killedNumbers;
	public string[] requiredNumbers;
	public string[] slash;

	public AgentSpawn agentSpawn;

    void Start()
    {
		zoomed = false;
		escaped = 0;
		result = 0;
		m_Player = mobilePlayer.GetComponent<vp_FPPlayerEventHandler>(); 
		reloadOnlyOnce = true;
		//Get the HUD information. 
		hudInfo = (GameObject.FindGameObjectWithTag("HUDInfo")).GetComponent<HUDText>();
		wayPoint1 = (GameObject.FindGameObjectWithTag("Waypoint1"));

		//Where the player will start. 
		helicopter = (GameObject.FindGameObjectWithTag("Helicopter"));

		//Set progress text for UI Reference.
		progressText = (GameObject.FindGameObjectWithTag("Progress")).GetComponent<UILabel>();

		//Get AgentSpawn
		agentSpawn = GameObject.FindGameObjectWithTag("GameController").GetComponent<AgentSpawn>();

		//Spawn terrain object.
        Instantiate(terrainA, Vector3.zero, Quaternion.identity);

		// The player starts at the helicopter's height, offset 0.5 on x and 0.55 on z; for
		// example, a helicopter at (10, 5, 20) puts the player at (10.5, 5, 20.55).
		helicopterOffset = new Vector3(helicopter.transform.position.x + 0.5f , helicopter.transform.position.y, helicopter.transform.position.z + 0.55f);
		Debug.Log(helicopter.transform.position.x + 0.5f);
		mobilePlayer.transform.position = helicopterOffset;

		Debug.Log("dinos killed" + MissionParameters.dinosKilled[0]);

		Debug.Log("dinos req" + MissionParameters.dinosRequired[0]);

		// The counters are static and must be zeroed before CheckKilled runs. With all counts at
		// zero, that check ends the mission at once if every required count is also zero.
		ResetKills();
		ResetEscaped();
		CheckKilled();

		mobilePlayerWeapon = mobilePlayer.GetComponent<vp_WeaponHandler>();
		// StartWeapon is the mission's requiredWeapon plus one, so a requiredWeapon of 0 selects
		// 1.
		mobilePlayerWeapon.StartWeapon = MissionParameters.requiredWeapon + 1;
		UpdateProgressText();
    }
    /// <summary>
    /// Lists each kill slot whose requirement is nonzero and not yet met, packed from row 0. For
    /// example, Tricer at 2/5 and Raptor at 5/5 gives only "2/5 Triceratops" in row 0. The arrays
    /// hold eight rows, so dinosKilled can have at most eight slots, and dinosRequired must be at
    /// least as long.
    /// </summary>
    public void UpdateProgressText()
    {
    	killedNames = new string[8];
    	killedNumbers = new string[8];
    	requiredNumbers = new string[8];
    	slash = new string[8];
    	int counter = 0;

    	for(int i = 0; i < MissionParameters.dinosKilled.Length; i++)
    	{
    		if(MissionParameters.dinosRequired[i] != 0 && MissionParameters.dinosKilled[i] < MissionParameters.dinosRequired[i])
    		{
    			if(i == 0)
				{
					killedNames[counter] = "Triceratops";
				}
				if(i == 1)
				{
					killedNames[counter] = "Parasaurs";
				}
				if(i == 2)
				{
					killedNames[counter] = "Spinosaurs";
				}
				if(i == 3)
				{
					killedNames[counter] = "Pterodactyls";
				}
				if(i == 4)
				{
					killedNames[counter] = "Velociraptors";
				}
				if(i == 5)
				{
					killedNames[counter] = "T-Rex";
				}
				if(i == 7)
				{
					killedNames[counter] = "Headshots";
				}
				killedNumbers[counter] = MissionParameters.dinosKilled[i].ToString();
				requiredNumbers[counter] = MissionParameters.dinosRequired[i].ToString();
				slash[counter] = "/";



				counter++;
    		}
    	}
    	// Unused rows are null and add nothing, so each one leaves a line that holds a single
    	// space.
    	progressText.text = killedNumbers[0] + slash[0] + requiredNumbers[0] + " " + killedNames[0] + "\n" +killedNumbers[1] + slash[1] + requiredNumbers[1] + " " + killedNames[1] + "\n" + killedNumbers[2] + slash[2] + requiredNumbers[2] + " " + killedNames[2] + "\n" + killedNumbers[3] + slash[3] + requiredNumbers[3] + " " + killedNames[3] + "\n" + killedNumbers[4] + slash[4] + requiredNumbers[4] + " " + killedNames[4] + "\n" + killedNumbers[5] + slash[5] + requiredNumbers[5] + " " + killedNames[5] + "\n" + killedNumbers[6] + slash[6] + requiredNumbers[6] + " " + killedNames[6] + "\n" + killedNumbers[7] + slash[7] + requiredNumbers[7] + " " + killedNames[7] + "\n";
    }
    public void startHUDFlash()
    {
    	StartCoroutine(HUDFlash());
    }

    private void ResetKills()
    {
    	for(int i = 0; i < MissionParameters.dinosKilled.Length; i++)
    	{
    		MissionParameters.dinosKilled[i] = 0;
    	}
    }
	private void ResetEscaped()
	{
		for(int i = 0; i < MissionParameters.dinosEscaped.Length; i++)
		{
			MissionParameters.dinosEscaped[i] = 0;
		}
	}
	/// <summary>
	/// Toggles the zoom flag and plays the matching sound; running out of ammo in Update clears the
	/// flag without playing zoomOut.
	/// </summary>
	public void ZoomButton()
	{
		if(zoomed)
		{
			zoomOut.Play();
			Debug.Log("unzooming");
			zoomed = false;
		}

		else if(!zoomed)
		{
			Debug.Log("zooming");
			zoomed = true;
			zoomInSniper.Play();
		}
	}

	/// <summary>
	/// A slot counts as met when its kills reach the requirement, so zero-requirement slots always
	/// count. For example, eight slots with 3 met and 4 at zero give 7, which is short of 8.
	/// </summary>
	public void CheckKilled()
	{
		UpdateProgressText();
		Debug.Log("DoingCheckLost");
		int killList = 0;
		for(int i = 0; i < MissionParameters.dinosKilled.Length; i++)
		{
			if(MissionParameters.dinosKilled[i] >= MissionParameters.dinosRequired[i])
			{
				killList = killList + 1;
			}
		}

		if(killList >= MissionParameters.dinosKilled.Length)
			{
				result = 1;
				StartCoroutine(LoadResult());
			}

		// When the last spawn set can no longer spawn and its net spawned count is at or below
		// zero, the mission ends with result 0, unless the kill check above has just set result to
		// 1.
		if(!agentSpawn.canSpawnSetArray[agentSpawn.spawnedNet.Length - 1] && agentSpawn.spawnedNet[agentSpawn.spawnedNet.Length - 1] <= 0 && result != 1)
		{	
			Debug.Log("last dinos just escaped");
			result = 0;
			StartCoroutine(LoadResult());
		}
	}


	public void CheckEscaped()
	{
		Debug.Log("DoingCheckEscaped");
		
		Debug.Log("escaped " + escaped);
		// The test is strictly greater, so reaching the allowance exactly lets the mission
		// continue.
		if(escaped > MissionParameters.escapeAllowance)
			
			{
				result = 0;
				StartCoroutine(LoadResult());
			}
		
		Debug.Log("agent spawn length" + agentSpawn.spawnedNet.Length);
		Debug.Log("canSpawn array at agent spawn length" + agentSpawn.canSpawnSetArray[agentSpawn.spawnedNet.Length - 1]);
		// Same end-of-spawns test as in CheckKilled, but here result is set to 0 unconditionally.
		if(!agentSpawn.canSpawnSetArray[agentSpawn.spawnedNet.Length - 1] && agentSpawn.spawnedNet[agentSpawn.spawnedNet.Length - 1] <= 0)
		{	
			Debug.Log("last dinos just escaped");
			result = 0;
			StartCoroutine(LoadResult());
		}
	}


	 /// <summary>
	 /// The coroutine runs on this component, so the scene change only happens if the controller is
	 /// still active three seconds later.
	 /// </summary>
	 IEnumerator LoadResult () {
		yield return new WaitForSeconds(3);
		UnityEngine.Application.LoadLevel("Result");

		}
	/// <summary>
	/// Started on every hit through startHUDFlash; the surround moves in after a 0.1-second delay.
	/// </summary>
	IEnumerator HUDFlash()
	{
		yield return new WaitForSeconds(0.1f);
		hudSurround.MoveIn(eGUIMove.SelfAndChildren);
	}


	void  Update () 
	{
		// Loads the Result scene at once, with no delay and no change to result, when the mission
		// clock runs out.
		if(AgentSpawn.sceneTime >= MissionParameters.missionTime)
		{
			UnityEngine.Application.LoadLevel("Result");
		}
		// The prompts follow the ammo count: at 2 rounds a grey Reload posts once, at 1 the latch
		// is re-armed, at 0 a red Reload posts once and zoom is cleared, and at 10 the latch
		// re-arms after a refill.
		if(m_Player.CurrentWeaponAmmoCount.Get() == 10)
		{
			reloadOnlyOnce = false;
		}
		//Check to see if Reload is near.
		if(m_Player.CurrentWeaponAmmoCount.Get() == 2 && reloadOnlyOnce == false)
		{
			reloadOnlyOnce = true;
			hudInfo.Add("Reload",Color.grey,2f);
		}
		//Check to see if reload is done.
		if(m_Player.CurrentWeaponAmmoCount.Get() == 1)
		{
			reloadOnlyOnce = false;
		}
		//Show that rifle reload is occuring.

		if(m_Player.CurrentWeaponAmmoCount.Get() == 0  && reloadOnlyOnce == false)
		{
			reloadOnlyOnce = true;
			hudInfo.Add("Reload",Color.red,2f);
			zoomed = false;
		}
	}
}
