// Stand-in for Unity's player: input, time, saved values, level loading, and the frame
// loop that a host program runs in place of the engine.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	// The host sets the touches of each frame.
	public static class Input
	{
		public static Touch[] touches = new Touch[0];

		public static int touchCount { get { return touches.Length; } }
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Screen
	{
		public static int width { get { return 1280; } }

		public static int height { get { return 720; } }
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.Error.WriteLine (message);
		}
	}

	// Kept for the whole run, so values carry across levels.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		public static string GetString (string key)
		{
			return values.ContainsKey (key) ? values [key] as string ?? "" : "";
		}

		public static void SetString (string key, string value)
		{
			values [key] = value;
		}

		public static float GetFloat (string key)
		{
			return values.ContainsKey (key) && values [key] is float ? (float)values [key] : 0f;
		}

		public static void SetFloat (string key, float value)
		{
			values [key] = value;
		}

		public static bool HasKey (string key)
		{
			return values.ContainsKey (key);
		}

		public static void DeleteAll ()
		{
			values.Clear ();
		}

		public static void Save ()
		{
		}
	}

	public static class Application
	{
		internal static string nextLevel;

		public static string loadedLevelName { get; private set; }

		// Takes effect at the end of the frame.
		public static void LoadLevel (string name)
		{
			nextLevel = name;
		}

		// Stand-in only: the host builds the named level's objects.
		public static Action<string> levelLoader;

		// Stand-in only: the level's objects go, and the host's loader builds the named one.
		public static void Load (string name)
		{
			GameObject.scene.Clear ();
			nextLevel = null;
			loadedLevelName = name;
			levelLoader (name);
		}

		// Stand-in only: one frame. Start once on each enabled behaviour of an active
		// object, then Update on each; then the level that LoadLevel named, if any.
		public static void RunFrame (float deltaTime)
		{
			Time.deltaTime = deltaTime;
			List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();
			foreach (GameObject gameObject in GameObject.scene) {
				foreach (Component component in gameObject.components) {
					if (component is MonoBehaviour) {
						behaviours.Add ((MonoBehaviour)component);
					}
				}
			}
			foreach (MonoBehaviour behaviour in behaviours) {
				if (!behaviour.started && Runs (behaviour)) {
					behaviour.started = true;
					Call (behaviour, "Start");
				}
			}
			foreach (MonoBehaviour behaviour in behaviours) {
				if (behaviour.started && Runs (behaviour)) {
					Call (behaviour, "Update");
				}
			}
			if (nextLevel != null) {
				Load (nextLevel);
			}
		}

		static bool Runs (MonoBehaviour behaviour)
		{
			return behaviour.enabled && behaviour.gameObject.activeSelf && GameObject.scene.Contains (behaviour.gameObject);
		}

		// As Unity does, an exception in a script is logged and the frame goes on.
		static void Call (MonoBehaviour behaviour, string method)
		{
			MethodInfo info = behaviour.GetType ().GetMethod (method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null);
			if (info == null) {
				return;
			}
			try {
				info.Invoke (behaviour, null);
			} catch (TargetInvocationException e) {
				Debug.Log (e.InnerException);
			}
		}
	}
}
