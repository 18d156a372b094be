using UnityEngine;

/// <summary>
/// Data-only component; the flag is set in the Inspector.
/// </summary>
public class TargetBehaviour : MonoBehaviour {
	public bool eat;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
