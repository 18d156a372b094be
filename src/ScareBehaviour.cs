using System.Collections;
using UnityEngine;

/// <summary>
/// Receives CustomRagdoll's ScareMe: a scared animal still alive after fleeTime escapes. It counts
/// as escaped, leaves its spawn set and the scene, and GameController checks the escape allowance.
/// </summary>
public class ScareBehaviour : MonoBehaviour {

	public float fleeTime = 15f;
	bool scared;

	// Escape slots follow CustomRagdoll's kill slots.
	static string[] tags = {"Tricer", "Parasaur", "Spinosaur", "Pterosaur", "Raptor"};

	public void ScareMe()
	{
		if(!scared)
		{
			scared = true;
			StartCoroutine(Flee());
		}
	}

	IEnumerator Flee()
	{
		yield return new WaitForSeconds(fleeTime);
		CustomRagdoll ragdoll = GetComponent<CustomRagdoll>();
		if(ragdoll.IsRagdoll())
		{
			yield break;
		}
		Debug.Log(gameObject.tag + " escaped");
		GameController.escaped++;
		MissionParameters.dinosEscaped[System.Array.IndexOf(tags, gameObject.tag)]++;
		ragdoll.agentSpawn.CheckDeathPreReq(ragdoll.spawnSet);
		Destroy(gameObject);
		ragdoll.gameController.CheckEscaped();
	}
}
