using UnityEngine;

/// <summary>
/// Spawns the mission's animals in sets: set 0 at the start, each next set once the one before has
/// no animal left. Also keeps the time since the mission began.
/// </summary>
public class AgentSpawn : MonoBehaviour {

	public static float sceneTime;

	// Each set is a template whose children are the animals to spawn.
	public GameObject[] spawnSets;
	public bool[] canSpawnSetArray;
	// Animals of each set still in play.
	public int[] spawnedNet;

	void Awake () {
		canSpawnSetArray = new bool[spawnSets.Length];
		for(int i = 0; i < canSpawnSetArray.Length; i++)
		{
			canSpawnSetArray[i] = true;
		}
		spawnedNet = new int[spawnSets.Length];
		sceneTime = 0;
	}

	void Start () {
		SpawnSet(0);
	}

	void Update () {
		sceneTime += Time.deltaTime;
	}

	public void SpawnSet(int set)
	{
		canSpawnSetArray[set] = false;
		Transform template = spawnSets[set].transform;
		for(int i = 0; i < template.childCount; i++)
		{
			Transform animal = template.GetChild(i);
			GameObject spawned = (GameObject)Instantiate(animal.gameObject, animal.position, Quaternion.Euler(animal.eulerAngles.x, animal.eulerAngles.y, animal.eulerAngles.z));
			spawned.GetComponent<CustomRagdoll>().spawnSet = set;
			spawnedNet[set]++;
		}
	}

	/// <summary>
	/// Takes one animal off its set; an emptied set lets the next one spawn.
	/// </summary>
	public void CheckDeathPreReq(int set)
	{
		spawnedNet[set]--;
		if(spawnedNet[set] <= 0 && set + 1 < spawnSets.Length && canSpawnSetArray[set + 1])
		{
			SpawnSet(set + 1);
		}
	}
}
