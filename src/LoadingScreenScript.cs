/*
 * Shows a loading graphic with an animated red, yellow and green light while the scene at the next
 * build index loads in the background. Update moves three alpha values through a repeating cycle,
 * using two flags to pick the phase. OnGUI draws each coloured light over a base light texture at
 * that alpha.
 */
using UnityEngine;
using System.Collections;

public class LoadingScreenScript : MonoBehaviour
{
	public Texture2D loadingTex,lightTex,redLightTex,yellowLightTex,greenLightTex;

	/// <summary>
	/// Alpha values for the three coloured lights, back within 0 to 1 after each Update because
	/// Update snaps them at the end of each phase.
	/// </summary>
	private float redVal,yellowVal,greenVal,lerpTime;
	/// <summary>
	/// redUP and greenUP pick the phase: red rising, yellow rising when both are false, or green
	/// rising.
	/// </summary>
	private bool redUP,yellowUP,greenUP;

	// Use this for initialization
	IEnumerator Start ()
	{
		redVal = 1;
		yellowVal = 0;
		greenVal = 0;

		lerpTime = 5;
		redUP = false;
		greenUP = false;

		// Waits one second of scaled time before starting the asynchronous load.
		yield return new WaitForSeconds (1f);

		Application.LoadLevelAsync (Application.loadedLevel + 1);
	}

	// Update is called once per frame
	void Update ()
	{
		if (redUP)
		{
			// Lerping toward targets past 0 and 1 lets the values actually cross those bounds
			// instead of only approaching them. Each frame covers 10% of the remaining gap (0.02 ×
			// 5), so a phase lasts about 17 frames; for example, red falling from 1 reaches 0 once
			// 1.2 × 0.9^n ≤ 0.2.
			redVal = Mathf.Lerp (redVal,1.2f,0.02f*lerpTime);
			greenVal = Mathf.Lerp (greenVal,-0.2f,0.02f*lerpTime);
			if (redVal>=1 || greenVal<=0)
			{
				redUP = false;
				redVal = 1;
				greenVal = 0;
			}
		}
		else if (!greenUP)
		{
			redVal = Mathf.Lerp (redVal,-0.2f,0.02f*lerpTime);
			yellowVal = Mathf.Lerp (yellowVal,1.2f,0.02f*lerpTime);
			// The phase ends when either value crosses its bound, and both are snapped so the next
			// phase starts from exactly 0 and 1.
			if (redVal<=0 || yellowVal>=1)
			{
				greenUP = true;
				redVal = 0;
				yellowVal = 1;
			}
		}
		else
		{
			yellowVal = Mathf.Lerp (yellowVal,-0.2f,0.02f*lerpTime);
			greenVal = Mathf.Lerp (greenVal,1.2f,0.02f*lerpTime);
			if (yellowVal<=0 || greenVal>=1)
			{
				greenUP = false;
				redUP = true;
				yellowVal = 0;
				greenVal =1;
			}

		}
	}

	void OnGUI()
	{
		GUI.DrawTexture (new Rect (Screen.width * 0.3f, Screen.height * 0.4f, Screen.width * 0.4f, Screen.height * 0.2f),loadingTex);

		// The height also uses Screen.width so each light stays square, and the base lights are
		// drawn first so the tinted ones cover them.
		GUI.DrawTexture (new Rect (Screen.width * 0.35f, Screen.height * 0.75f, Screen.width * 0.075f, Screen.width * 0.075f),lightTex);
		GUI.DrawTexture (new Rect (Screen.width * 0.4625f, Screen.height * 0.75f, Screen.width * 0.075f, Screen.width * 0.075f),lightTex);
		GUI.DrawTexture (new Rect (Screen.width * 0.575f, Screen.height * 0.75f, Screen.width * 0.075f, Screen.width * 0.075f),lightTex);

		// The alpha of GUI.color fades the next texture: 0 hides it and 1 shows it fully.
		GUI.color = new Color (1f, 1f, 1f, redVal);
		GUI.DrawTexture (new Rect (Screen.width * 0.35f, Screen.height * 0.75f, Screen.width * 0.075f, Screen.width * 0.075f),redLightTex);
		
		GUI.color = new Color (1f, 1f, 1f, yellowVal);
		GUI.DrawTexture (new Rect (Screen.width * 0.4625f, Screen.height * 0.75f, Screen.width * 0.075f, Screen.width * 0.075f),yellowLightTex);

		GUI.color = new Color (1f, 1f, 1f, greenVal);
		GUI.DrawTexture (new Rect (Screen.width * 0.575f, Screen.height * 0.75f, Screen.width * 0.075f, Screen.width * 0.075f),greenLightTex);
	}
}
