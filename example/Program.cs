// The host's part, standing in for what the Unity editor and player give the scripts: it builds in
// code the scenes the scripts name, with blank placeholder clips and textures, runs frames of 1/60 s
// and takes the player's typed commands.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Static fields of Program keep the command loop's state, and the engine and player classes it
/// drives keep static state too, which Start resets for every new run.
/// </summary>
public static class Program {
	/// <summary>
	/// Printed at launch, and again for any line Command does not recognise.
	/// </summary>
	const string usage = "commands: wait SECONDS [KEY ...] (UpArrow DownArrow LeftArrow RightArrow W A S D Space), click CAPTION, bump";
	/// <summary>
	/// Index into Engine.happened of the next happening still to print; it only grows until Start
	/// sets it back to 0.
	/// </summary>
	static int shown;

	public static void Main () {
		// The invariant culture makes the formatted times, speeds and alphas print with a decimal
		// point on any machine.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Console.WriteLine (usage);
		Start ("Splash");
		string line;
		// The loop stops at end of input or when Command returns false because the game has quit.
		while ((line = Console.ReadLine ()) != null && Command (line)) {
		}
	}

	/// <summary>
	/// Starts the game afresh at the given scene; the splash is the first.
	/// </summary>
	public static void Start (string level) {
		// The clock, keys, sounds and happenings are static, so without these resets a second
		// Start (as each test makes) would carry over the previous run's state.
		Time.time = 0;
		Input.held.Clear ();
		Engine.played.Clear ();
		Engine.happened.Clear ();
		shown = 0;
		// This must be set before Load, which calls it to build the scene.
		Engine.buildScene = Build;
		Engine.Load (level);
		PrintHappenings ();
	}

	/// <summary>
	/// Runs one typed command and prints what came of it; false once the game has quit.
	/// </summary>
	public static bool Command (string line) {
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		// Print lists only the sounds that come after this count, so each command reports just its
		// own.
		int playedBefore = Engine.played.Count;
		// Key names are matched case-sensitively, and an unknown name is skipped, so "wait 1 up"
		// waits with no key held.
		if (words.Length >= 2 && words[0] == "wait" && float.TryParse (words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) {
			foreach (string key in words.Skip (2))
				if (Enum.TryParse (key, out KeyCode code))
					Input.held.Add (code);
			// The frame count is seconds times 60, rounded: "wait 0.034" gives 2.04, so 2 frames;
			// "wait 1.05" gives 63. The loop ends early once a quit is recorded.
			for (int frame = 0; frame < Math.Round (seconds * 60) && !Quit (); frame++)
				Step ();
			// Keys are held only during their own wait.
			Input.held.Clear ();
		} else if (words.Length >= 2 && words[0] == "click") {
			// The caption is all text after "click", inner spaces kept: "click Start Game" gives
			// "Start Game". One frame runs, and the button with that caption answers true in it.
			GUI.click = line.Trim ().Substring (5).Trim ();
			// Engine.Frame clears the click at the end of this frame, so a caption that matched no
			// button is forgotten.
			Step ();
		} else if (words.Length == 1 && words[0] == "bump" && Find ("Runner") != null) {
			((CharacterController)Find ("Runner").GetComponent (typeof(CharacterController))).bump = true;
		} else {
			// An unrecognised command changes nothing, prints no state and keeps the game going.
			Console.WriteLine (usage);
			return true;
		}
		Print (playedBefore);
		return !Quit ();
	}

	public static GameObject Find (string name) {
		// Gives the first object with that name, or null if there is none; the bump check and
		// Print depend on that null.
		return Engine.objects.Find (o => o.name == name);
	}

	static bool Quit () {
		return Engine.happened.Contains ("quit");
	}

	static void Step () {
		Engine.Frame (1 / 60f);
		PrintHappenings ();
	}

	static void PrintHappenings () {
		// All happenings from one frame print after it, so they carry the time at the frame's end.
		for (; shown < Engine.happened.Count; shown++)
			Console.WriteLine ("{0:0.00} s: {1}", Time.time, Engine.happened[shown]);
	}

	static void Print (int playedBefore) {
		Console.WriteLine ("{0:0.00} s, level {1}", Time.time, Application.loadedLevelName);
		foreach (string text in GUI.drawn)
			Console.WriteLine ("  " + (text ?? "").Replace ('\n', ' '));
		Console.WriteLine (Screen.showCursor ? "  cursor shows" : "  cursor hidden");
		foreach (GameObject gameObject in Engine.objects) {
			GUITexture texture = (GUITexture)gameObject.GetComponent (typeof(GUITexture));
			if (texture != null)
				Console.WriteLine ("  {0} alpha {1:0.00}", gameObject.name, texture.color.a);
			Camera camera = (Camera)gameObject.GetComponent (typeof(Camera));
			// Only cameras with a depth above 0 are listed, so in LonganTree the eye camera, left
			// at 0, never shows.
			if (camera != null && camera.depth > 0)
				Console.WriteLine ("  {0} camera background {1:0.00} {2:0.00} {3:0.00}", gameObject.name, camera.backgroundColor.r, camera.backgroundColor.g, camera.backgroundColor.b);
		}
		// Plays of the same object and clip form one line with their count: three equal entries
		// print once, ending "x3".
		foreach (IGrouping<string, string> sound in Engine.played.Skip (playedBefore).GroupBy (s => s).OrderBy (s => s.Key))
			Console.WriteLine ("  played {0} x{1}", sound.Key, sound.Count ());
		// The runner line assumes Eye, Birds and Nature exist with these components, as Build lays
		// them out in the same scene.
		GameObject runner = Find ("Runner");
		if (runner != null) {
			Vector3 position = runner.transform.position;
			// Head is the eye's height minus the runner's, printed with a sign.
			Console.WriteLine ("  runner at ({0:0.00}, {1:0.00}, {2:0.00}), speed {3:0.00}, head {4:+0.000;-0.000}, birds {5:0.000}, distance {6:0.0}",
				position.x, position.y, position.z, ((RunnerMove)runner.GetComponent (typeof(RunnerMove))).getSpeed (),
				Find ("Eye").transform.position.y - position.y, ((AudioSource)Find ("Birds").GetComponent (typeof(AudioSource))).volume,
				((MapCycling)Find ("Nature").GetComponent (typeof(MapCycling))).GetDistance ());
		}
	}

	/// <summary>
	/// Builds what the named scene holds, as the editor would have laid it out.
	/// </summary>
	static void Build (string level) {
		// A level name that matches none of these builds nothing, leaving an empty scene.
		if (level == "Splash") {
			GameObject splash = new GameObject ("Splash");
			splash.AddComponent<GUITexture> ().texture = new Texture { name = "splash" };
			splash.AddComponent<TaldaniaLock> ();
		}
		if (level == "GameStarter") {
			GameObject starter = new GameObject ("Starter");
			starter.AddComponent<StartScene> ();
			starter.AddComponent<TheLanguage> ();
		}
		if (level == "LonganTree") {
			// Find and the tests reach these objects by name.
			GameObject runner = new GameObject ("Runner"), feet = new GameObject ("Feet"), body = new GameObject ("Body"), eye = new GameObject ("Eye"),
				nose = new GameObject ("Nose"), birds = new GameObject ("Birds"), nature = new GameObject ("Nature"), hit = new GameObject ("Hit");
			// The ground is at 0, so the runner rests at 2.08, just under RunnerMove's initialHeight.
			runner.transform.position = new Vector3 (0, 2.08f, 0);
			// Half of 4.16 is the 2.08 that the stub controller keeps as its lowest y.
			runner.AddComponent<CharacterController> ().height = 4.16f;
			RunnerMove runnerMove = runner.AddComponent<RunnerMove> ();
			runnerMove.runnerFeet = feet;
			runnerMove.runnerBody = body;
			runnerMove.theEye = eye;
			runner.AddComponent<GameMenu> ().events = nature;
			runner.AddComponent<HeartStatus> ();

			feet.AddComponent<AudioSource> ();
			FootSound footSound = Clips (feet.AddComponent<FootSound> ());
			footSound.theRunner = runner;
			footSound.theNose = nose;
			footSound.theEye = eye;
			body.AddComponent<AudioSource> ();
			Clips (body.AddComponent<BodySound> ());
			// The eye starts at the runner's position, so the head offset starts at 0.
			eye.transform.position = runner.transform.position;
			eye.AddComponent<Camera> ();
			eye.AddComponent<HeadMove> ().theRunner = runner;
			nose.AddComponent<AudioSource> ();
			NoseSound noseSound = Clips (nose.AddComponent<NoseSound> ());
			noseSound.theRunner = runner;
			noseSound.runnerFeet = feet;
			birds.AddComponent<AudioSource> ();
			birds.AddComponent<BirdsSound> ().theRunner = runner;

			NaturePower naturePower = nature.AddComponent<NaturePower> ();
			naturePower.theRunner = runner;
			naturePower.theBirdsSinging = birds;
			nature.AddComponent<MapCycling> ().runner = runner;
			EventReminder eventReminder = nature.AddComponent<EventReminder> ();
			eventReminder.theRunner = runner;
			eventReminder.theHit = hit;
			// Clips returns the script, so its field can be set in the same expression.
			Clips (nature.AddComponent<HitterSound> ()).theHit = hit;
			nature.AddComponent<AudioSource> ();
			// Behind the eye until HitFlash raises it.
			hit.AddComponent<Camera> ().depth = -1;
			hit.AddComponent<HitFlash> ();
			Clips (hit.AddComponent<HitSound> ());
			hit.AddComponent<AudioSource> ();
		}
	}

	/// <summary>
	/// Fills each clip field of the script with a blank placeholder named after the field.
	/// </summary>
	static T Clips<T> (T script) {
		// GetFields sees only public fields, and only fields typed exactly AudioClip are filled. A
		// clip kept in a private field or in an array stays null, and Play then records "(no
		// clip)".
		foreach (FieldInfo field in typeof(T).GetFields ())
			if (field.FieldType == typeof(AudioClip))
				field.SetValue (script, new AudioClip { name = field.Name });
		return script;
	}
}
