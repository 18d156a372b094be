using UnityEngine;

/// <summary>
/// Data-only component; its flags are set in the Inspector and nothing here acts on them.
/// </summary>
public class SpawnBehaviour : MonoBehaviour {

	public bool run;
	public bool eat;
	public float flyLevel;
	public bool startInAir;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
