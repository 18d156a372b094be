using UnityEngine;

/// <summary>
/// The chosen mission's goals, kept as statics so they outlive the menu scene. The eight slots of
/// each count are Triceratops, Parasaur, Spinosaur, Pterodactyl, Velociraptor, T-Rex, unused and
/// headshots, in GameController's order.
/// </summary>
public class MissionParameters : MonoBehaviour {

	public static int[] dinosKilled = new int[8];
	public static int[] dinosRequired = new int[8];
	public static int[] dinosEscaped = new int[8];
	public static int requiredWeapon;
	public static int escapeAllowance;
	// Seconds of play before the mission times out.
	public static float missionTime;
	public static string levelName;
}
