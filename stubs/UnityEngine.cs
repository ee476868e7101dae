// Stands in for the Unity engine: only what src/ and example/ call. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.UI
{
}

namespace UnityEngine
{
	public enum KeyCode { None, B, E, P, Space }

	public record struct Rect (float x, float y, float width, float height);

	public record struct Color (float r, float g, float b, float a);

	public record Texture2D (string name);

	public record WaitForSeconds (float seconds);

	public class GUIStyle
	{
		public int fontSize;
	}

	public class GameObject
	{
		public bool activeSelf = true;
		List<MonoBehaviour> components = new ();

		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		public T GetComponent<T> () where T : MonoBehaviour
		{
			return components.Find (c => c is T) as T;
		}

		public T AddComponent<T> () where T : MonoBehaviour, new ()
		{
			T component = new T { gameObject = this };
			components.Add (component);
			Engine.behaviours.Add (component);
			return component;
		}
	}

	public class MonoBehaviour
	{
		public GameObject gameObject;

		public void Invoke (string methodName, float time)
		{
			Engine.timers.Add ((Time.time + time, this, () => Engine.Call (this, methodName)));
		}
	}

	public static class Mathf
	{
		public static float Lerp (float a, float b, float t)
		{
			return a + (b - a) * Math.Clamp (t, 0f, 1f);
		}
	}

	public static class Screen
	{
		public const int width = 1000, height = 600;
	}

	public static class Time
	{
		public static float timeScale = 1, time;
	}

	public static class Input
	{
		internal static KeyCode key;
		public static bool anyKeyDown => key != KeyCode.None;

		public static bool GetKeyDown (KeyCode code)
		{
			return key == code;
		}
	}

	public static class GUI
	{
		public static int depth;
		public static Color color;
		public static List<string> draws = new ();

		public static void DrawTexture (Rect position, Texture2D image)
		{
			draws.Add (image.name + " " + color.a.ToString ("0.00"));
		}

		public static void Label (Rect position, string text, GUIStyle style)
		{
			draws.Add (text);
		}
	}

	public static class Application
	{
		public static int loadedLevel;

		/// <summary>
		/// Unity loads the level in the background and finishes on a later frame. This stub clears
		/// the behaviours, timers and started set and builds the level at once.
		/// </summary>
		public static void LoadLevelAsync (int index)
		{
			loadedLevel = index;
			Engine.behaviours.Clear ();
			Engine.timers.Clear ();
			Engine.started.Clear ();
			Engine.levels[index] ();
		}
	}

	public static class Engine
	{
		public static Action[] levels;
		internal static List<MonoBehaviour> behaviours = new ();
		internal static List<(float due, MonoBehaviour owner, Action action)> timers = new ();
		internal static HashSet<MonoBehaviour> started = new ();
		static float frames;

		public static void Frame (KeyCode key)
		{
			Input.key = key;
			GUI.draws.Clear ();
			MonoBehaviour[] all = behaviours.ToArray ();
			foreach (MonoBehaviour behaviour in all)
			{
				if (started.Add (behaviour) && Call (behaviour, "Start") is IEnumerator routine)
				{
					Step (behaviour, routine);
				}
				Call (behaviour, "Update");
				foreach (var timer in timers.FindAll (t => t.owner == behaviour && t.due <= Time.time))
				{
					timers.Remove (timer);
					timer.action ();
				}
			}
			foreach (MonoBehaviour behaviour in all)
			{
				GUI.color = new Color (1, 1, 1, 1);
				Call (behaviour, "OnGUI");
			}
			frames += Time.timeScale;
			// Time advances a fixed 1/50 second per frame, scaled by timeScale, whereas Unity's
			// Time.time follows real elapsed time.
			Time.time = frames / 50;
		}

		internal static object Call (MonoBehaviour behaviour, string name)
		{
			MethodInfo method = behaviour.GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return method?.Invoke (behaviour, null);
		}

		static void Step (MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext ())
			{
				// Each yielded value is cast to WaitForSeconds here, so yielding null throws,
				// while Unity resumes the coroutine on the next frame.
				timers.Add ((Time.time + ((WaitForSeconds) routine.Current).seconds, owner, () => Step (owner, routine)));
			}
		}
	}
}
