/*
 * Animates the trophy row for the active tier on the result screen. Awake hides every trophy
 * child, then runs two chains of coroutines, and each step waits delay1 before moving on. First
 * every placeholder of trophySetBehind slides in. Then the won trophies of trophySet replace their
 * placeholders one by one, followed by gray particles on the next slot after a loss. The fields i
 * and j are the chain cursors: each coroutine advances its field and calls the next step with it.
 * Counting won trophies also writes the unlock flags for tiers 2 and 3.
 */
using System.Collections;
using UnityEngine;

public class ResultTrophies : MonoBehaviour
{
	private GameObject trophySet;
	
	private GameObject trophySetBehind;
	
	public GameObject trophySet1Avail;
	
	public GameObject trophySet1UnAvail;
	
	public GameObject trophySet2Avail;
	
	public GameObject trophySet2UnAvail;
	
	public GameObject trophySet3Avail;
	
	public GameObject trophySet3UnAvail;
	
	public ResultScreenController resultScreenController;
	
	public int i;
	
	public int j;
	
	private Transform element;
	
	private Transform elementBehind;
	
	private float delay1;
	
	private float delay2;
	
	private int wonTNumber;
	
	private int wonT1Number;
	
	private int wonT2Number;
	
	private int wonT3Number;
	
	public GameObject particles;
	
	public GameObject particlesGray;
	
	public AudioSource whoosh1;
	
	public AudioSource whoosh2;
	
	public AudioSource whoosh3;
	
	private void Awake()
	{
		Debug.Log(MenuTrophyController.trophyActive);
		wonTNumber = 0;
		wonT1Number = 0;
		wonT2Number = 0;
		wonT3Number = 0;
		// delay1 ends at 0.25 seconds, the pause before every step of both chains.
		delay1 = 0.001f;
		delay1 = 0.25f;
		// Deactivating recursively and then reactivating only the root leaves each set visible
		// with every child hidden, ready to be revealed one by one.
		trophySet1UnAvail.SetActiveRecursively(false);
		trophySet1UnAvail.SetActive(true);
		trophySet1Avail.SetActiveRecursively(false);
		trophySet1Avail.SetActive(true);
		trophySet2UnAvail.SetActiveRecursively(false);
		trophySet2UnAvail.SetActive(true);
		trophySet2Avail.SetActiveRecursively(false);
		trophySet2Avail.SetActive(true);
		trophySet3UnAvail.SetActiveRecursively(false);
		trophySet3UnAvail.SetActive(true);
		trophySet3Avail.SetActiveRecursively(false);
		trophySet3Avail.SetActive(true);
		i = 0;
		// trophyActive must be 1, 2 or 3; any other value leaves both sets null and the next call
		// throws.
		if (MenuTrophyController.trophyActive == 1)
		{
			trophySetBehind = trophySet1UnAvail;
			trophySet = trophySet1Avail;
		}
		if (MenuTrophyController.trophyActive == 2)
		{
			trophySetBehind = trophySet2UnAvail;
			trophySet = trophySet2Avail;
		}
		if (MenuTrophyController.trophyActive == 3)
		{
			trophySetBehind = trophySet3UnAvail;
			trophySet = trophySet3Avail;
		}
		showUnavailable(i);
	}
	
	/// <summary>
	/// While i is below the child count, one placeholder is animated. When i reaches the count, the
	/// won trophies are counted for the active tier and the second chain begins at j. A set of 4
	/// children runs 4 steps, 0.25 s apart, before counting.
	/// </summary>
	private void showUnavailable(int i)
	{
		if (i <= trophySetBehind.transform.childCount - 1)
		{
			element = trophySetBehind.transform.GetChild(i);
			StartCoroutine(MoveInElementUn(element));
		}
		else if (i == trophySetBehind.transform.childCount)
		{
			if (MenuTrophyController.trophyActive == 1)
			{
				trophySet = trophySet1Avail;
			}
			if (MenuTrophyController.trophyActive == 2)
			{
				trophySet = trophySet2Avail;
			}
			if (MenuTrophyController.trophyActive == 3)
			{
				trophySet = trophySet3Avail;
			}
			// When the set has children, this runs only after at least one delayed step, so it
			// sees the completion that ResultScreenController.Start registered.
			checkWonTAmount();
			if (MenuTrophyController.trophyActive == 1)
			{
				wonTNumber = wonT1Number;
			}
			if (MenuTrophyController.trophyActive == 2)
			{
				wonTNumber = wonT2Number;
			}
			if (MenuTrophyController.trophyActive == 3)
			{
				wonTNumber = wonT3Number;
			}
			showAvailable(j);
		}
	}
	
	private IEnumerator MoveInElementUn(Transform element)
	{
		yield return new WaitForSeconds(delay1);
		element.gameObject.GetComponent<GEAnim>().MoveIn(eGUIMove.SelfAndChildren);
		element.gameObject.SetActive(true);
		whoosh1.Play();
		i++;
		showUnavailable(i);
	}
	
	/// <summary>
	/// Won trophies are shown at children 0 to wonTNumber - 1, each hiding the placeholder at the
	/// same index. With wonTNumber 2, children 0 and 1 are revealed, then GrayParticleShow runs for
	/// child 2; its step advances j to 3, which matches neither condition and ends the chain.
	/// </summary>
	private void showAvailable(int j)
	{
		Debug.Log(wonT1Number + " wonT1number");
		if (j < wonTNumber)
		{
			element = trophySet.transform.GetChild(j);
			elementBehind = trophySetBehind.transform.GetChild(j);
			StartCoroutine(MoveInElementAv(element, elementBehind));
		}
		// With all children won, j equals childCount here and no slot is left for particles.
		if (j == wonTNumber && j < trophySet.transform.childCount)
		{
			element = trophySet.transform.GetChild(j);
			StartCoroutine(GrayParticleShow(element));
		}
		Debug.Log(j);
	}
	
	private IEnumerator MoveInElementAv(Transform element, Transform elementBehind)
	{
		yield return new WaitForSeconds(delay1);
		element.gameObject.SetActive(true);
		elementBehind.gameObject.SetActive(false);
		element.gameObject.GetComponent<GEAnim>().MoveIn(eGUIMove.SelfAndChildren);
		if (GameController.result == 1)
		{
			// Particles appear only after a win, at the world position of the element's
			// UIFollowTarget target.
			Object.Instantiate(particles, element.gameObject.GetComponent<UIFollowTarget>().target.transform.position, Quaternion.identity);
			whoosh2.Play();
		}
		j++;
		showAvailable(j);
	}
	
	private IEnumerator GrayParticleShow(Transform element)
	{
		yield return new WaitForSeconds(delay1);
		// After a win this step only advances j, with no effect.
		if (GameController.result == 0)
		{
			Debug.Log("want to show gray particles and lost");
			Object.Instantiate(particlesGray, element.gameObject.GetComponent<UIFollowTarget>().target.transform.position, Quaternion.identity);
			whoosh3.Play();
		}
		j++;
		showAvailable(j);
	}
	
	public void RemoveTrophies()
	{
		StartCoroutine(RemoveElements(trophySet.GetComponent<GEAnim>(), trophySetBehind.GetComponent<GEAnim>()));
	}
	
	private IEnumerator RemoveElements(GEAnim removeElement1, GEAnim removeElement2)
	{
		yield return new WaitForSeconds(delay1);
		removeElement1.MoveOut(eGUIMove.SelfAndChildren);
		removeElement2.MoveOut(eGUIMove.SelfAndChildren);
	}
	
	/// <summary>
	/// Every mission whose selected flag is set gets its completed flag written. UpdateCTable then
	/// refreshes the completion table that checkWonTAmount reads.
	/// </summary>
	public void RegisterCompleted()
	{
		if (MissionSelector.mA0_selected)
		{
			PlayerPrefs.SetInt("mA0_completed", 1);
		}
		if (MissionSelector.mA1_selected)
		{
			PlayerPrefs.SetInt("mA1_completed", 1);
		}
		if (MissionSelector.mA2_selected)
		{
			PlayerPrefs.SetInt("mA2_completed", 1);
		}
		if (MissionSelector.mA3_selected)
		{
			PlayerPrefs.SetInt("mA3_completed", 1);
		}
		if (MissionSelector.mA4_selected)
		{
			PlayerPrefs.SetInt("mA4_completed", 1);
		}
		if (MissionSelector.mB0_selected)
		{
			PlayerPrefs.SetInt("mB0_completed", 1);
		}
		if (MissionSelector.mB1_selected)
		{
			PlayerPrefs.SetInt("mB1_completed", 1);
		}
		if (MissionSelector.mB2_selected)
		{
			PlayerPrefs.SetInt("mB2_completed", 1);
		}
		if (MissionSelector.mB3_selected)
		{
			PlayerPrefs.SetInt("mB3_completed", 1);
		}
		if (MissionSelector.mB4_selected)
		{
			PlayerPrefs.SetInt("mB4_completed", 1);
		}
		if (MissionSelector.mC0_selected)
		{
			PlayerPrefs.SetInt("mC0_completed", 1);
		}
		if (MissionSelector.mC1_selected)
		{
			PlayerPrefs.SetInt("mC1_completed", 1);
		}
		if (MissionSelector.mC2_selected)
		{
			PlayerPrefs.SetInt("mC2_completed", 1);
		}
		if (MissionSelector.mC3_selected)
		{
			PlayerPrefs.SetInt("mC3_completed", 1);
		}
		if (MissionSelector.mC4_selected)
		{
			PlayerPrefs.SetInt("mC4_completed", 1);
		}
		if (MissionSelector.mD0_selected)
		{
			PlayerPrefs.SetInt("mD0_completed", 1);
		}
		if (MissionSelector.mD1_selected)
		{
			PlayerPrefs.SetInt("mD1_completed", 1);
		}
		if (MissionSelector.mD2_selected)
		{
			PlayerPrefs.SetInt("mD2_completed", 1);
		}
		if (MissionSelector.mD3_selected)
		{
			PlayerPrefs.SetInt("mD3_completed", 1);
		}
		if (MissionSelector.mD4_selected)
		{
			PlayerPrefs.SetInt("mD4_completed", 1);
		}
		MenuTrophyController.UpdateCTable();
		Debug.Log(MenuTrophyController.cTable[0, 0] + " = cTable 0 0 ");
		Debug.Log(MenuTrophyController.tTable[0, 0] + " = tTable 0 0 ");
	}
	
	/// <summary>
	/// Scans the 5 by 4 tables, counting cells whose tTable tier is 1, 2 or 3 and whose cTable
	/// entry is 1. Exactly 4 completed tier-1 cells set Trophy2Unlocked, and exactly 4 tier-2 cells
	/// set Trophy3Unlocked. The counts start from the zeros written in Awake.
	/// </summary>
	private void checkWonTAmount()
	{
		for (int i = 0; i < 5; i++)
		{
			for (int j = 0; j < 4; j++)
			{
				if (MenuTrophyController.tTable[i, j] == 1 && MenuTrophyController.cTable[i, j] == 1)
				{
					Debug.Log("should be addin");
					wonT1Number++;
				}
				else if (MenuTrophyController.tTable[i, j] == 2 && MenuTrophyController.cTable[i, j] == 1)
				{
					wonT2Number++;
				}
				else if (MenuTrophyController.tTable[i, j] == 3 && MenuTrophyController.cTable[i, j] == 1)
				{
					wonT3Number++;
				}
			}
		}
		if (wonT1Number == 4)
		{
			PlayerPrefs.SetInt("Trophy2Unlocked", 1);
		}
		if (wonT2Number == 4)
		{
			PlayerPrefs.SetInt("Trophy3Unlocked", 1);
		}
	}
}
