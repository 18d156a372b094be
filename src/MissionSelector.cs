using UnityEngine;

/// <summary>
/// Menu page of the four environments (A to D) with five missions each: the chosen mission's goals
/// go to MissionParameters, its trophy tier to MenuTrophyController and its objective to the label
/// and the loading screen.
/// </summary>
public class MissionSelector : MonoBehaviour {

	public MenuTrophyController menuTrophyController;
	public PurchaseController purchaseController;
	public UILabel objectiveLabel;
	public GEAnim missionPanel;

	public int envSelected;
	public int missionSelected;

	public static bool mA0_selected;
	public static bool mA1_selected;
	public static bool mA2_selected;
	public static bool mA3_selected;
	public static bool mA4_selected;
	public static bool mB0_selected;
	public static bool mB1_selected;
	public static bool mB2_selected;
	public static bool mB3_selected;
	public static bool mB4_selected;
	public static bool mC0_selected;
	public static bool mC1_selected;
	public static bool mC2_selected;
	public static bool mC3_selected;
	public static bool mC4_selected;
	public static bool mD0_selected;
	public static bool mD1_selected;
	public static bool mD2_selected;
	public static bool mD3_selected;
	public static bool mD4_selected;

	// Objective of the chosen mission, shown by the loading screen.
	public static string longDescVar;

	class Mission
	{
		public int weapon;
		public float time;
		public int escapes;
		public string objective;
		public int[] kills;

		// Kills are given in MissionParameters' eight slots.
		public Mission(int weapon, float time, int escapes, string objective, params int[] kills)
		{
			this.weapon = weapon;
			this.time = time;
			this.escapes = escapes;
			this.objective = objective;
			this.kills = kills;
		}
	}

	public static string[] levelNames = {"Forest", "Desert", "Swamp", "Mountain"};

	// [environment, mission]; bronze missions need weapon 0 or 1, silver up to 2, platinum up to 3.
	static Mission[,] missions = {
		{
			new Mission(0, 300, 3, "Hunt 1 Triceratops.", 1, 0, 0, 0, 0, 0, 0, 0),
			new Mission(1, 300, 3, "Hunt 2 Parasaurs.", 0, 2, 0, 0, 0, 0, 0, 0),
			new Mission(0, 240, 2, "Hunt 1 Triceratops and 1 Spinosaur.", 1, 0, 1, 0, 0, 0, 0, 0),
			new Mission(1, 240, 2, "Hunt 2 Velociraptors.", 0, 0, 0, 0, 2, 0, 0, 0),
			new Mission(2, 240, 2, "Hunt 2 Pterodactyls, 1 with a headshot.", 0, 0, 0, 2, 0, 0, 0, 1)
		},
		{
			new Mission(0, 300, 3, "Hunt 1 Parasaur and 1 Velociraptor.", 0, 1, 0, 0, 1, 0, 0, 0),
			new Mission(1, 300, 3, "Hunt 2 Spinosaurs.", 0, 0, 2, 0, 0, 0, 0, 0),
			new Mission(0, 240, 2, "Hunt 2 Triceratops and 1 Pterodactyl.", 2, 0, 0, 1, 0, 0, 0, 0),
			new Mission(2, 240, 2, "Hunt 1 Spinosaur and 1 Velociraptor, 1 with a headshot.", 0, 0, 1, 0, 1, 0, 0, 1),
			new Mission(1, 240, 1, "Hunt 2 Parasaurs and 2 Velociraptors.", 0, 2, 0, 0, 2, 0, 0, 0)
		},
		{
			new Mission(2, 240, 2, "Hunt 2 Pterodactyls.", 0, 0, 0, 2, 0, 0, 0, 0),
			new Mission(0, 240, 1, "Hunt 1 Triceratops, 1 Parasaur and 1 Spinosaur.", 1, 1, 1, 0, 0, 0, 0, 0),
			new Mission(3, 180, 1, "Hunt 2 Velociraptors with headshots.", 0, 0, 0, 0, 2, 0, 0, 2),
			new Mission(2, 180, 1, "Hunt 2 Triceratops and 2 Spinosaurs.", 2, 0, 2, 0, 0, 0, 0, 0),
			new Mission(3, 180, 1, "Hunt 1 of each animal.", 1, 1, 1, 1, 1, 0, 0, 0)
		},
		{
			new Mission(0, 180, 1, "Hunt 2 Triceratops and 2 Parasaurs.", 2, 2, 0, 0, 0, 0, 0, 0),
			new Mission(3, 180, 0, "Hunt 2 Pterodactyls and 2 Velociraptors.", 0, 0, 0, 2, 2, 0, 0, 0),
			new Mission(1, 180, 0, "Hunt 2 Spinosaurs with headshots.", 0, 0, 2, 0, 0, 0, 0, 2),
			new Mission(2, 180, 0, "Hunt 1 of each animal, 3 with headshots.", 1, 1, 1, 1, 1, 0, 0, 3),
			new Mission(3, 150, 0, "Hunt 2 of each animal.", 2, 2, 2, 2, 2, 0, 0, 0)
		}
	};

	void Start () {
		missionSelected = 0;
		UpdateMission();
	}

	public void UpdateMission()
	{
		Mission mission = missions[envSelected, missionSelected];
		mA0_selected = envSelected == 0 && missionSelected == 0;
		mA1_selected = envSelected == 0 && missionSelected == 1;
		mA2_selected = envSelected == 0 && missionSelected == 2;
		mA3_selected = envSelected == 0 && missionSelected == 3;
		mA4_selected = envSelected == 0 && missionSelected == 4;
		mB0_selected = envSelected == 1 && missionSelected == 0;
		mB1_selected = envSelected == 1 && missionSelected == 1;
		mB2_selected = envSelected == 1 && missionSelected == 2;
		mB3_selected = envSelected == 1 && missionSelected == 3;
		mB4_selected = envSelected == 1 && missionSelected == 4;
		mC0_selected = envSelected == 2 && missionSelected == 0;
		mC1_selected = envSelected == 2 && missionSelected == 1;
		mC2_selected = envSelected == 2 && missionSelected == 2;
		mC3_selected = envSelected == 2 && missionSelected == 3;
		mC4_selected = envSelected == 2 && missionSelected == 4;
		mD0_selected = envSelected == 3 && missionSelected == 0;
		mD1_selected = envSelected == 3 && missionSelected == 1;
		mD2_selected = envSelected == 3 && missionSelected == 2;
		mD3_selected = envSelected == 3 && missionSelected == 3;
		mD4_selected = envSelected == 3 && missionSelected == 4;

		MissionParameters.dinosRequired = (int[])mission.kills.Clone();
		MissionParameters.requiredWeapon = mission.weapon;
		MissionParameters.missionTime = mission.time;
		MissionParameters.escapeAllowance = mission.escapes;
		MissionParameters.levelName = levelNames[envSelected];
		MenuTrophyController.trophyActive = MenuTrophyController.tTable[missionSelected, envSelected];
		longDescVar = mission.objective;
		objectiveLabel.text = mission.objective;

		PurchaseController.continueAllowed = true;
		menuTrophyController.UpdateTrophies(envSelected);
		// Blocks Continue and offers the trophy tier when it is locked.
		purchaseController.CheckPurchaseReq();
	}

	public void PreviousEnv()
	{
		envSelected--;
		if(envSelected < 0)
		{
			envSelected = 3;
		}
		ChangeEnv();
	}

	public void NextEnv()
	{
		envSelected++;
		if(envSelected > 3)
		{
			envSelected = 0;
		}
		ChangeEnv();
	}

	// Browsing environments raises no purchase dialog.
	void ChangeEnv()
	{
		PurchaseController.envsJustChanged = true;
		missionSelected = 0;
		UpdateMission();
	}

	public void SelectMission(int mission)
	{
		PurchaseController.envsJustChanged = false;
		missionSelected = mission;
		UpdateMission();
	}

	public void ClearUIMoving()
	{
		missionPanel.MoveOut(eGUIMove.SelfAndChildren);
	}

	public void ShowUIMoving()
	{
		missionPanel.MoveIn(eGUIMove.SelfAndChildren);
	}
}
