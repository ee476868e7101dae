/*
 * Toggles the engine on E once the static started flag is set, and toggles the belt on B and pause
 * on P when allowed.
 */
using UnityEngine;

public class CanControlScript : MonoBehaviour
{
	public static bool started;
	public bool carON,seatBelt,allowSeatBelt,allowPause;
	public int marks;

	void Update ()
	{
		if (started && Input.GetKeyDown (KeyCode.E))
		{
			carON = !carON;
		}
		if (allowSeatBelt && Input.GetKeyDown (KeyCode.B))
		{
			seatBelt = !seatBelt;
		}
		if (allowPause && Input.GetKeyDown (KeyCode.P))
		{
			// This flips between 1 and 0 when the scale is one of those values.
			Time.timeScale = 1 - Time.timeScale;
		}
	}

	public void addMarks (int marks)
	{
		this.marks += marks;
	}
}
