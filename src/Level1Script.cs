/*
 * Runs a three-step tutorial that freezes the game with Time.timeScale at each step and resumes it
 * once the player's car reports the matching action. Start schedules the first pause, Update
 * watches whichever step flag is set, each invoked method starts the next step, and OnGUI draws
 * the prompt for the current flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level1Script : MonoBehaviour
{
	public Texture2D circle;
	public GUIStyle textStyle;
	public GameObject destinationGlow;

	private GameObject playerCar;
	/// <summary>
	/// At most one of these flags is set at a time: an invoked step method sets it and Update
	/// clears it before scheduling the next step.
	/// </summary>
	private bool startCar,fastenSeatBelt,destination;

	// Use this for initialization
	void Start ()
	{
		startCar = false;
		fastenSeatBelt = false;
		destination = false;

		destinationGlow.SetActive (false);

		// Font size is 5% of screen width, so a screen 1920 pixels wide gives 96.
		textStyle.fontSize = (Screen.width*50)/1000;

		playerCar = gameObject.GetComponent<GameController> ().playerCar;

		// Invoke counts scaled time, so this fires after five seconds of running play.
		Invoke ("StopTime",5f);
	}

	// Update is called once per frame
	void Update ()
	{
		if (startCar && playerCar.GetComponent<CanControlScript>().carON)
		{
			startCar = false;
			// Time must run again before the next Invoke, because a one-second delay never elapses
			// while timeScale is 0.
			Time.timeScale = 1;
			Invoke ("FastenStBelt",1f);
		}
		else if (fastenSeatBelt && playerCar.GetComponent<CanControlScript>().seatBelt)
		{
			fastenSeatBelt = false;
			Time.timeScale = 1;
			Invoke ("ActivateDestination",1f);
		}
		else if (destination && Input.anyKeyDown)
		{
			destination = false;
			Time.timeScale = 1;
			playerCar.GetComponent<CanControlScript>().addMarks(30);
			playerCar.GetComponent<CanControlScript>().allowPause = true;
		}
	}

	void StopTime()
	{
		CanControlScript.started = true;
		Time.timeScale = 0;
		startCar = true;
	}

	void FastenStBelt()
	{
		Time.timeScale = 0;
		fastenSeatBelt = true;
		playerCar.GetComponent<CanControlScript>().allowSeatBelt = true;
	}

	void ActivateDestination()
	{
		Time.timeScale = 0;
		destination = true;
		destinationGlow.SetActive (true);
	}

	void OnGUI()
	{
		// Depth -1 draws this GUI above GUI drawn at the default depth of 0.
		GUI.depth = -1;

		if (startCar)
		{
			GUI.DrawTexture(new Rect(Screen.width*0.55f,Screen.height*0.8f,Screen.width*0.15f,Screen.height*0.2f),circle);
			GUI.Label (new Rect (Screen.width*0.25f, Screen.height*0.4f, Screen.width*0.3f, Screen.height*0.3f), "1) Start Your Car",textStyle);
		}
		else if (fastenSeatBelt)
		{
			GUI.DrawTexture(new Rect(Screen.width*0.3f,Screen.height*0.8f,Screen.width*0.15f,Screen.height*0.2f),circle);
			GUI.Label (new Rect (Screen.width*0.25f, Screen.height*0.4f, Screen.width*0.3f, Screen.height*0.3f), "2) Fasten Seat Belt",textStyle);
		}
		else if (destination)
		{
			GUI.Label (new Rect (Screen.width*0.25f, Screen.height*0.4f, Screen.width*0.3f, Screen.height*0.3f), "3) Park Your Car",textStyle);
		}
	}
}
