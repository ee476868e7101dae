/*
 * Plays the levels frame by frame through the stub engine and checks the draws, the level index,
 * the marks and the time. Load resets the static fields that outlive a test.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
	static void Load (int level)
	{
		Time.timeScale = 1;
		CanControlScript.started = false;
		Engine.levels = Program.Levels;
		Application.LoadLevelAsync (level);
	}

	[Fact]
	public void LoadingScreenFadesLightsInTurnThenLoadsNextLevelAfterOneSecond ()
	{
		Load (0);
		List<string> brightest = new List<string> ();
		for (int frame = 0; frame < 50; frame++)
		{
			Engine.Frame (KeyCode.None);
			// Skips the first four draws and keeps the texture name of the entry with the highest
			// alpha.
			string light = GUI.draws.Skip (4).MaxBy (d => float.Parse (d.Split (' ')[1])).Split (' ')[0];
			if (brightest.LastOrDefault () != light)
			{
				brightest.Add (light);
			}
		}
		Assert.Equal (new[] { "red", "yellow", "green", "red" }, brightest);
		Assert.Equal (0, Application.loadedLevel);
		// After 50 frames Time.time is 1.00, so the 51st frame fires the timer that loads level 1.
		Engine.Frame (KeyCode.None);
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void Level1LessonRunsThroughForThirtyMarks ()
	{
		Load (1);
		Program.PlaySecond (KeyCode.E);
		Program.PlaySecond (KeyCode.B);
		for (int second = 0; second < 4; second++)
		{
			Program.PlaySecond (KeyCode.None);
		}
		Assert.Equal (new[] { "circle 1.00", "1) Start Your Car" }, GUI.draws);
		Program.PlaySecond (KeyCode.E);
		Assert.Empty (GUI.draws);
		Program.PlaySecond (KeyCode.None);
		Assert.Equal (new[] { "circle 1.00", "2) Fasten Seat Belt" }, GUI.draws);
		Program.PlaySecond (KeyCode.B);
		Assert.False (Program.glow.activeSelf);
		Program.PlaySecond (KeyCode.Space);
		Assert.Equal (new[] { "3) Park Your Car" }, GUI.draws);
		Assert.True (Program.glow.activeSelf);
		Program.PlaySecond (KeyCode.Space);
		Assert.Equal (30, Program.car.marks);
		Program.PlaySecond (KeyCode.P);
		// P set timeScale to 0, so the following 50 frames leave Time.time where it was.
		float paused = Time.time;
		Program.PlaySecond (KeyCode.None);
		Assert.Equal (paused, Time.time);
	}
}
