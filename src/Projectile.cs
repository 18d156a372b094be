using UnityEngine;

public class Projectile : MonoBehaviour {

	public Rigidbody body;

	// Use this for initialization
	void Start () {
		 body = GetComponent<Rigidbody>();
		// Sets a fixed 4 units per second along X once at start.
		body.velocity = new Vector3(4f,0,0);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void OnTriggerEnter(Collider colTarget)
	{
		if(colTarget.gameObject.tag == "TargetZone1")
		{
			Debug.Log("hitZone");
		}
			
	}
	
	
	
}
