// Stand-in for the GUI animator add-on (GEAnim and its namespace GameEvents.Animation): no motion
// is played; each animator records whether it was last moved in or out.
using UnityEngine;

namespace GameEvents.Animation
{
}

public class GEAnim : MonoBehaviour
{
	/// <summary>
	/// "in" or "out" after the last move; empty until the first.
	/// </summary>
	public string moved = "";

	public void MoveIn(eGUIMove move) { moved = "in"; }

	public void MoveOut(eGUIMove move) { moved = "out"; }
}
