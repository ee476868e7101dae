// Does the engine's part: builds each level's objects as its scene would, and runs the frames.
using System;
using UnityEngine;

/// <summary>
/// Program.Levels is passed to Engine.levels, so index 0 builds the loading screen and index 1
/// builds the car level for Application.LoadLevelAsync.
/// </summary>
public static class Program
{
	public static readonly Action[] Levels = { Level0, Level1 };
	public static CanControlScript car;
	public static GameObject glow;

	public static void Level0 ()
	{
		LoadingScreenScript screen = new GameObject ().AddComponent<LoadingScreenScript> ();
		screen.loadingTex = new Texture2D ("loading");
		screen.lightTex = new Texture2D ("light");
		screen.redLightTex = new Texture2D ("red");
		screen.yellowLightTex = new Texture2D ("yellow");
		screen.greenLightTex = new Texture2D ("green");
	}

	public static void Level1 ()
	{
		car = new GameObject ().AddComponent<CanControlScript> ();
		GameObject controller = new GameObject ();
		controller.AddComponent<GameController> ().playerCar = car.gameObject;
		Level1Script lesson = controller.AddComponent<Level1Script> ();
		lesson.circle = new Texture2D ("circle");
		lesson.textStyle = new GUIStyle ();
		lesson.destinationGlow = glow = new GameObject ();
	}

	/// <summary>
	/// Each call is one second of game time, because Time.time grows by 1/50 per frame at timeScale
	/// 1. The key is held only on the first frame, so GetKeyDown reports it once.
	/// </summary>
	public static void PlaySecond (KeyCode key)
	{
		for (int frame = 0; frame < 50; frame++)
		{
			Engine.Frame (frame == 0 ? key : KeyCode.None);
		}
	}

	public static void Main ()
	{
		// This must be set before the first load, because LoadLevelAsync runs Engine.levels[index]
		// at once.
		Engine.levels = Levels;
		Application.LoadLevelAsync (0);
		string line;
		while ((line = Console.ReadLine ()) != null)
		{
			// An empty line means no key. Any other text must be a KeyCode name, or Enum.Parse
			// throws.
			PlaySecond (line == "" ? KeyCode.None : Enum.Parse<KeyCode> (line));
			// The car is null in level 0, so marks prints 0.
			Console.WriteLine ($"level {Application.loadedLevel}, time {Time.time:0.00}, marks {car?.marks ?? 0}: {string.Join (", ", GUI.draws)}");
		}
	}
}
