/*
 * Builds the end-of-mission screen: it labels the mission won or lost, records a win for the
 * trophies and the rating counter, lists the nonzero kill counts and slides the panels in. The two
 * exit buttons set MenuController.loadLevels, show a black cover and move the trophies out.
 */
using System.Collections;
using UnityEngine;

public class ResultScreenController : MonoBehaviour
{
	public UILabel stats;
	public GEAnim button1;
	public GEAnim button2;
	public GEAnim result;
	public GEAnim bgRight;
	public UILabel resultText;
	public string[] killedNames;
	public string[] killedNumbers;
	public ResultTrophies resultTrophies;
	public GameObject black;
	
	private void Start()
	{
		black.SetActive(false);
		resultText = result.gameObject.GetComponent<UILabel>();
		// A result of 0 is a loss and 1 a win; any other value leaves the label unchanged.
		if (GameController.result == 0)
		{
			resultText.text = "Mission Lost";
		}
		else if (GameController.result == 1)
		{
			resultText.text = "Mission Won";
			resultTrophies.RegisterCompleted();
			PlayerPrefs.SetInt("MissionsWonForRating", PlayerPrefs.GetInt("MissionsWonForRating") + 1);
		}
		killedNames = new string[8];
		killedNumbers = new string[8];
		StartCoroutine(ResultAnim());
		// Compacts the nonzero counts to the front: with counts {3,0,1,...}, row 0 reads "3
		// Triceratops" and row 1 reads "1 Spinosaur". At most 8 counts may be nonzero, the size of
		// both arrays. Index 6 has no name, so its row shows only the number.
		int counter = 0;
		for (int i = 0; i < MissionParameters.dinosKilled.Length; i++)
		{
			if (MissionParameters.dinosKilled[i] != 0)
			{
				if (i == 0)
				{
					killedNames[counter] = "Triceratops";
				}
				if (i == 1)
				{
					killedNames[counter] = "Parasaurs";
				}
				if (i == 2)
				{
					killedNames[counter] = "Spinosaur";
				}
				if (i == 3)
				{
					killedNames[counter] = "Pterodactyls";
				}
				if (i == 4)
				{
					killedNames[counter] = "Velociraptors";
				}
				if (i == 5)
				{
					killedNames[counter] = "T-Rex";
				}
				if (i == 7)
				{
					killedNames[counter] = "Headshots";
				}
				killedNumbers[counter] = MissionParameters.dinosKilled[i].ToString();
				counter++;
			}
		}
		// Rows that were never filled are null, which string concatenation treats as empty, so
		// each prints as a line holding a single space.
		stats.text = killedNumbers[0] + " " + killedNames[0] + "\n" + killedNumbers[1] + " " + killedNames[1] + "\n" + killedNumbers[2] + " " + killedNames[2] + "\n" + killedNumbers[3] + " " + killedNames[3] + "\n" + killedNumbers[4] + " " + killedNames[4] + "\n" + killedNumbers[5] + " " + killedNames[5] + "\n" + killedNumbers[6] + " " + killedNames[6] + "\n" + killedNumbers[7] + " " + killedNames[7] + "\n";
	}
	
	public void StatsFinished()
	{
		StartCoroutine(MoveButtons());
	}
	
	public void PlayAgain()
	{
		MenuController.loadLevels = true;
		black.SetActive(true);
		resultTrophies.RemoveTrophies();
	}
	
	public void Missions()
	{
		MenuController.loadLevels = false;
		black.SetActive(true);
		resultTrophies.RemoveTrophies();
	}
	
	public void GotoLoadScreen()
	{
		Application.LoadLevel("Loading");
	}
	
	private IEnumerator ResultAnim()
	{
		yield return new WaitForSeconds(0.01f);
		result.MoveIn(eGUIMove.SelfAndChildren);
		bgRight.MoveIn(eGUIMove.SelfAndChildren);
		button1.MoveIn(eGUIMove.SelfAndChildren);
		button2.MoveIn(eGUIMove.SelfAndChildren);
	}
	
	private IEnumerator MoveButtons()
	{
		yield return new WaitForSeconds(0.01f);
	}
}
