// A stand-in for the Unity engine: the player's side (time, keys, screen, GUI, application) and
// the frame as the engine runs it. The host sets the keys held and the button clicked, builds the
// scenes (Engine.buildScene) and runs the frames (Engine.Frame).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Time {
		public static float deltaTime;
		public static float time;
	}

	public static class Input {
		public static HashSet<KeyCode> held = new HashSet<KeyCode> ();

		public static bool anyKey { get { return held.Count > 0; } }

		public static bool GetKey (KeyCode key) {
			return held.Contains (key);
		}

		public static bool GetButton (string buttonName) {
			return buttonName == "Jump" && GetKey (KeyCode.Space);
		}

		public static float GetAxis (string axisName) {
			if (axisName == "Horizontal")
				return Axis (KeyCode.RightArrow, KeyCode.D) - Axis (KeyCode.LeftArrow, KeyCode.A);
			if (axisName == "Vertical")
				return Axis (KeyCode.UpArrow, KeyCode.W) - Axis (KeyCode.DownArrow, KeyCode.S);
			return 0;
		}

		static float Axis (KeyCode arrow, KeyCode letter) {
			return GetKey (arrow) || GetKey (letter) ? 1 : 0;
		}
	}

	public static class Screen {
		public static int width = 1024;
		public static int height = 768;
		public static bool showCursor = true;
	}

	/// <summary>
	/// Records what each frame draws, a button's caption in brackets; a button answers true once
	/// when the host has set click to its caption.
	/// </summary>
	public static class GUI {
		public static List<string> drawn = new List<string> ();
		public static string click;

		public static void Label (Rect position, string text) {
			drawn.Add (text);
		}

		public static bool Button (Rect position, string text) {
			drawn.Add ("[" + text + "]");
			if (click == null || click != text)
				return false;
			click = null;
			return true;
		}
	}

	/// <summary>
	/// The event that an OnGUI call handles; the stand-in calls OnGUI once a frame, as its repaint.
	/// </summary>
	public class Event {
		public static Event current = new Event ();
		public EventType type = EventType.Repaint;
	}

	public enum EventType { Repaint }

	/// <summary>
	/// Records each request in Engine.happened for the host to act on; nothing leaves the machine.
	/// </summary>
	public static class Application {
		public static string loadedLevelName;
		internal static string levelToLoad;

		public static void LoadLevel (string name) {
			levelToLoad = name;
		}

		public static void Quit () {
			Engine.happened.Add ("quit");
		}

		public static void OpenURL (string url) {
			Engine.happened.Add ("open " + url);
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.Error.WriteLine (message);
		}
	}

	public static class Engine {
		public static Action<string> buildScene;
		public static List<GameObject> objects = new List<GameObject> ();
		/// <summary>Object and clip of each sound played, in order.</summary>
		public static List<string> played = new List<string> ();
		/// <summary>Level loads, opened URLs and quits, in order.</summary>
		public static List<string> happened = new List<string> ();
		static Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo> ();

		public static void Load (string level) {
			objects.Clear ();
			Application.levelToLoad = null;
			Application.loadedLevelName = level;
			happened.Add ("load " + level);
			buildScene (level);
		}

		/// <summary>
		/// Each enabled behaviour gets Start once before its first Update, then Update and OnGUI;
		/// a level asked for during the frame is loaded at its end.
		/// </summary>
		public static void Frame (float deltaTime) {
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			GUI.drawn.Clear ();
			foreach (MonoBehaviour behaviour in Behaviours ())
				if (!behaviour.started) {
					behaviour.started = true;
					Send (behaviour, "Start");
				}
			foreach (MonoBehaviour behaviour in Behaviours ())
				Send (behaviour, "Update");
			foreach (MonoBehaviour behaviour in Behaviours ())
				Send (behaviour, "OnGUI");
			GUI.click = null;
			if (Application.levelToLoad != null)
				Load (Application.levelToLoad);
		}

		static List<MonoBehaviour> Behaviours () {
			List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();
			foreach (GameObject gameObject in objects)
				foreach (Component component in gameObject.components)
					if (component is MonoBehaviour behaviour && behaviour.enabled)
						behaviours.Add (behaviour);
			return behaviours;
		}

		static void Send (MonoBehaviour behaviour, string message) {
			(Type, string) key = (behaviour.GetType (), message);
			if (!messages.TryGetValue (key, out MethodInfo method))
				messages[key] = method = key.Item1.GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (method != null)
				method.Invoke (behaviour, null);
		}
	}
}
