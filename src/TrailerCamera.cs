/*
 * Each frame hides the Player-tagged object and the NGUI root while trailerMode is on, and shows
 * them again when it is off. The references are looked up once in Start because GameObject.Find
 * does not return inactive objects.
 */
using UnityEngine;

public class TrailerCamera : MonoBehaviour
{
	private GameObject fpsCamera;
	
	private GameObject fpsGUI;
	
	public bool trailerMode;
	
	private void Start()
	{
		fpsCamera = GameObject.FindGameObjectWithTag("Player");
		fpsGUI = GameObject.Find("RootUI NGUI");
	}
	
	private void Update()
	{
		if (trailerMode)
		{
			fpsCamera.SetActive(false);
			fpsGUI.SetActive(false);
		}
		else
		{
			fpsCamera.SetActive(true);
			fpsGUI.SetActive(true);
		}
	}
}
