// The game, played through the scenes as example/ builds them and its frame loop, then the rules
// they rest on.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Every test drives the same static engine state, which is why the assembly attribute above runs
/// them one at a time.
/// </summary>
public class GameTests {
	static void Start (string level) {
		// TheLanguage.language is static and would carry over from an earlier test; 2 is the
		// English choice (see the language theory), which the captions and messages below rely on.
		TheLanguage.language = 2;
		Program.Start (level);
	}

	static bool Do (string command) {
		return Program.Command (command);
	}

	/// <summary>Runs frames with the keys held, calling each after every frame.</summary>
	static void Run (float seconds, Action each, params KeyCode[] keys) {
		// Run calls Engine.Frame directly, not through Command. It prints nothing and lets the
		// callback change the scene between frames.
		Input.held.UnionWith (keys);
		for (int frame = 0; frame < Math.Round (seconds * 60); frame++) {
			Engine.Frame (1 / 60f);
			each ();
		}
		Input.held.Clear ();
	}

	/// <summary>Walks in short bursts, 2.5 s each, that keep the speed under 2 and stop the listening.</summary>
	static void Bursts (int count) {
		for (int burst = 0; burst < count; burst++) {
			Do ("wait 0.5 UpArrow");
			Do ("wait 2");
		}
	}

	static T Get<T> (string name) where T : Component {
		// This throws if no object has the name, and casts null if the object lacks the component.
		return (T)Program.Find (name).GetComponent (typeof(T));
	}

	static float Speed () {
		return Get<RunnerMove> ("Runner").getSpeed ();
	}

	static float Head () {
		// Positive when the eye is above the runner's centre.
		return Program.Find ("Eye").transform.position.y - Program.Find ("Runner").transform.position.y;
	}

	static string[] Played (string prefix, int from = 0) {
		// With from set, earlier entries are skipped, so only sounds after that point count.
		return Engine.played.Skip (from).Where (s => s.StartsWith (prefix)).ToArray ();
	}

	static bool Shows (string text) {
		// This is an exact match against the last frame's drawing; buttons are drawn in brackets,
		// so a bare caption does not match them.
		return GUI.drawn.Contains (text);
	}

	static bool MenuEnabled () {
		return Get<GameMenu> ("Runner").enabled;
	}

	// The splash.
	[Fact]
	public void SplashFadesInHoldsFadesOutThenLoadsTheStartScene () {
		Start ("Splash");
		Do ("wait 2");
		Assert.InRange (Get<GUITexture> ("Splash").color.a, 0.98f, 1.01f);
		Do ("wait 2");
		Assert.InRange (Get<GUITexture> ("Splash").color.a, 0.98f, 1.01f);
		Do ("wait 1");
		Assert.InRange (Get<GUITexture> ("Splash").color.a, 0.48f, 0.52f);
		Do ("wait 1.05");
		Assert.Equal ("GameStarter", Application.loadedLevelName);
	}

	[Fact]
	public void AKeyHeldOnTheSplashOpensThePageOnce () {
		Start ("Splash");
		Do ("wait 1 Space");
		Do ("wait 1 W");
		// Two waits with different keys still open the page only once.
		Assert.Equal (new[] { "open http://taldania.example" }, Engine.happened.Where (h => h.StartsWith ("open")));
	}

	// The start scene.
	[Theory]
	[InlineData ("開始遊戲", 0, "淩晨時分")]
	[InlineData ("开始游戏", 1, "凌晨时分")]
	[InlineData ("Start Game", 2, "Forth under")]
	public void ALanguageButtonSetsTheLanguageAndShowsTheIntroInIt (string caption, int language, string intro) {
		Start ("GameStarter");
		Do ("click " + caption);
		// One more frame draws the state the click produced.
		Do ("wait 0.02");
		Assert.Equal (language, TheLanguage.language);
		Assert.StartsWith (intro, GUI.drawn[0]);
		Assert.DoesNotContain ("[" + caption + "]", GUI.drawn);
	}

	[Fact]
	public void ThePromptedKeyLoadsTheForest () {
		Start ("GameStarter");
		Do ("click Start Game");
		// The prompted key is random, so it is read from the prompt: "Press Up ..." gives
		// "UpArrow".
		Do ("wait 10.1");
		string prompt = GUI.drawn.Single (d => d.StartsWith ("Press "));
		string key = prompt.Split (' ')[1] + "Arrow";
		Assert.Contains (key, new[] { "UpArrow", "DownArrow", "LeftArrow", "RightArrow" });
		// 0.034 s rounds to 2 frames.
		Do ("wait 0.034 " + key);
		Assert.True (Shows ("Loading..."));
		Assert.Equal ("LonganTree", Application.loadedLevelName);
	}

	[Fact]
	public void AnyOtherKeyQuitsOnceThePromptShows () {
		Start ("GameStarter");
		Do ("click Start Game");
		// Space held before the prompt appears does not quit, so Command still returns true.
		Assert.True (Do ("wait 5 Space"));
		Do ("wait 5.2");
		// After about 10.2 s the prompt is showing, and now Space quits; Command returns false.
		Assert.False (Do ("wait 0.02 Space"));
		Assert.Contains ("quit", Engine.happened);
	}

	// Running, jumping and side contacts.
	[Fact]
	public void UpStartsAt1Point5AndSpeedsUpReleaseSlowsDownBrakesAndNeverBelowInitialSpeed () {
		Start ("LonganTree");
		Do ("wait 1 UpArrow");
		float running = Speed ();
		Assert.InRange (running, 1.52f, 1.58f);
		Do ("wait 0.25");
		// Released, the speed falls by about 0.5 in 0.25 s, that is 2 units a second.
		Assert.InRange (Speed (), running - 0.51f, running - 0.49f);
		Do ("wait 1 W");
		running = Speed ();
		Do ("wait 0.1 DownArrow");
		// Braking with DownArrow takes off about 0.7 in 0.1 s, that is 7 units a second.
		Assert.InRange (Speed (), running - 0.71f, running - 0.69f);
		Do ("wait 2");
		Assert.Equal (0, Speed ());
	}

	[Fact]
	public void SpaceJumpsWithTakeOffAndLandingSoundsAndTheHeadDips () {
		Start ("LonganTree");
		Do ("wait 0.6");
		Do ("wait 0.1 Space");
		Assert.True (Program.Find ("Runner").transform.position.y > 2.09f);
		Assert.Matches ("Feet stepSound[56]", Assert.Single (Played ("Feet")));
		// Each "wait 0.02" is one frame, so the runner has up to 120 frames (2 s) to land.
		for (int frame = 0; frame < 120 && Played ("Feet").Length == 1; frame++)
			Do ("wait 0.02");
		Assert.Matches ("Feet stepSound[78]", Played ("Feet")[1]);
		Assert.True (Head () < 0);
		Do ("wait 0.5");
		Assert.False (Get<HeadMove> ("Eye").ifJumpDown);
	}

	[Fact]
	public void ASideContactCutsSpeedByAFifthAndPlaysAPassBy () {
		Start ("LonganTree");
		Do ("wait 3 UpArrow");
		float running = Speed ();
		Do ("bump");
		// The bump is used by the first Move of these two frames.
		Do ("wait 0.034 UpArrow");
		Assert.InRange (Speed (), running * 0.8f, running * 0.81f);
		Assert.Single (Played ("Body passSound"));
		// A second contact within 1.2 s still slows the runner but plays no new sound.
		Do ("bump");
		Do ("wait 0.034 UpArrow");
		Assert.Single (Played ("Body passSound"));
	}

	// Steps, breath and head bob.
	[Fact]
	public void StepsBreathAndHeadBobFollowTheSpeed () {
		Start ("LonganTree");
		Do ("wait 2.5 UpArrow");
		Assert.Single (Played ("Feet stepSound"));
		Assert.Single (Played ("Nose breath"));
		Assert.Equal (0.05f, Head (), 3);
		Do ("wait 7.5 UpArrow");
		Assert.InRange (Played ("Feet stepSound").Length, 3, 6);
		// After a further 60 s of running the speed is past 10.
		Do ("wait 60 UpArrow");
		int before = Engine.played.Count;
		Do ("wait 10 UpArrow");
		// At a speed over 10 the steps come as often as the 0.34 s gate lets them.
		string[] steps = Played ("Feet stepSound", before), breaths = Played ("Nose breath", before);
		Assert.InRange (steps.Length, 20, 30);
		// Each step brings one breath. Steps alternate their clip, and breaths alternate between
		// inspiratory and not.
		Assert.Equal (steps.Length, breaths.Length);
		Assert.True (Get<AudioSource> ("Feet").pitch > 1.1f);
		for (int i = 1; i < steps.Length; i++) {
			Assert.NotEqual (steps[i - 1], steps[i]);
			Assert.NotEqual (breaths[i - 1].Contains ("Inspiratory"), breaths[i].Contains ("Inspiratory"));
		}
	}

	// The birds.
	[Fact]
	public void TheBirdsVolumeEasesTowardOneOverSpeedPlusOne () {
		Start ("LonganTree");
		Do ("wait 20");
		// After 20 s standing still the volume has reached its cap of 1.
		Assert.Equal (1, Get<AudioSource> ("Birds").volume);
		Do ("wait 10 UpArrow");
		// The volume eases down toward 1 / (speed + 1) and has not reached it.
		Assert.InRange (Get<AudioSource> ("Birds").volume, 1 / (Speed () + 1), 0.85f);
	}

	// The forest wraps.
	[Fact]
	public void TheForestWrapsAtAHundredAndTheDistanceCountsTheUnwrappedWay () {
		Start ("LonganTree");
		Do ("wait 70 UpArrow");
		Vector3 position = Program.Find ("Runner").transform.position;
		Assert.InRange (Math.Abs (position.x), 0, 100);
		Assert.InRange (Math.Abs (position.z), 0, 100);
		Assert.True (Get<MapCycling> ("Nature").GetDistance () > 300);
	}

	[Theory]
	[InlineData (101, -101)]
	[InlineData (-101, 101)]
	public void APastTheEdgeComesInAtTheOtherSideKeepingTheDistance (float x, float z) {
		Start ("LonganTree");
		// After one frame every behaviour has had its Start, so the teleport below comes after
		// that set-up.
		Do ("wait 0.02");
		Program.Find ("Runner").transform.position = new Vector3 (x, 2.08f, z);
		Do ("wait 0.02");
		Vector3 position = Program.Find ("Runner").transform.position;
		// 101 comes in at -99 and -101 at 99; the distance stays √(101² + 101²) ≈ 142.8.
		Assert.Equal (x - 200 * Math.Sign (x), position.x, 1);
		Assert.Equal (z - 200 * Math.Sign (z), position.z, 1);
		Assert.Equal (Math.Sqrt (x * x + z * z), Get<MapCycling> ("Nature").GetDistance (), 0);
	}

	// Nature's verdict and its messages.
	const string free = "You are no longer danger to the Longan Forest and you can enjoy everything here.";
	const string morning = "It's dawn now and in the confused mode, your dream finally ended and you waked up.";
	const string veryFree = "You are a part of the Longan Forest and before the morning, everything belongs to you.";

	[Fact]
	public void ListeningFreesTheRunnerAndTheMessagesLeaveByTimeoutOrResume () {
		Start ("LonganTree");
		// 69 s standing still.
		Do ("wait 69");
		Assert.True (Shows (free));
		Assert.True (Screen.showCursor);
		Assert.False (MenuEnabled ());
		Do ("wait 10.5");
		Assert.False (Shows (free));
		Assert.True (MenuEnabled ());
		Do ("wait 110");
		Assert.True (Shows (veryFree));
		Assert.False (MenuEnabled ());
		// The click runs one frame, and the wait after it runs one more.
		Do ("click Resume");
		Do ("wait 0.02");
		Assert.False (Shows (veryFree));
		Assert.True (MenuEnabled ());
		Assert.False (Screen.showCursor);
	}

	[Fact]
	public void RunningPast600UnitsIsVeryFarAndExitQuits () {
		Start ("LonganTree");
		Do ("wait 90 UpArrow");
		Assert.True (Shows ("You conquered the Nature and know it very well."));
		// Exit records a quit, so Command returns false.
		Assert.False (Do ("click Exit"));
		Assert.Contains ("quit", Engine.happened);
	}

	[Fact]
	public void Running240SecondsNearTheStartIsFar () {
		Start ("LonganTree");
		Transform runner = Program.Find ("Runner").transform;
		// The runner is pinned to the origin after every frame, y kept, so over 241 s (14460
		// frames) it never gets far.
		Run (241, () => runner.position = new Vector3 (0, runner.position.y, 0), KeyCode.UpArrow);
		Assert.True (Shows ("You avoided the removing action and defeat the Nature. So you are free then."));
	}

	[Fact]
	public void AWipePlaysTheHitterFlashesShowsTheMessageAndRestartReloads () {
		Start ("LonganTree");
		// 13 bursts make 32.5 s.
		Bursts (13);
		Assert.Single (Played ("Nature fastSound"));
		float red = 0;
		Camera hit = Get<Camera> ("Hit");
		Run (6, () => red = Math.Max (red, hit.backgroundColor.r));
		// The last character of each entry is dropped before comparing.
		Assert.Equal (new[] { "Nature fastSound", "Hit hitSound", "Hit fallSound" }, Engine.played.Where (p => !p.StartsWith ("Feet") && !p.StartsWith ("Nose")).Select (p => p.Substring (0, p.Length - 1)));
		Assert.Equal (1, red);
		Assert.Equal (1, hit.depth);
		Assert.True (Shows ("You are wiped of of the Nuture and you'll get back to your past."));
		Assert.False (MenuEnabled ());
		Do ("click Restart");
		// Restart ends in a fresh load of the same scene.
		Assert.Equal ("load LonganTree", Engine.happened.Last ());
	}

	[Fact]
	public void AWarningComesBeforeTheWipeOnceTheFastestRunFallsBehind () {
		Start ("LonganTree");
		Do ("wait 10 UpArrow");
		// The ten seconds of steady running first set a best run, and the slower bursts then fall
		// behind it.
		Bursts (15);
		Assert.Single (Played ("Nature slowSound"));
		Assert.Empty (Played ("Nature fastSound"));
		Do ("wait 12");
		Assert.Single (Played ("Nature fastSound"));
	}

	[Fact]
	public void MorningComesAt1500SecondsAndExitQuits () {
		Start ("LonganTree");
		// The scripts' float timer passes 1500 at about 1498.6 s of frames.
		Do ("wait 1495");
		Assert.False (Shows (morning));
		Do ("wait 5");
		Assert.True (Shows (morning));
		Assert.False (Shows (veryFree));
		Assert.False (MenuEnabled ());
		Assert.False (Do ("click Exit"));
	}

	// Fader.
	[Fact]
	public void FaderHidesAndShowsAtHalfAUnitASecond () {
		Start ("GameStarter");
		// The new object joins Engine.objects, so the next frames run its Fader too.
		GameObject faded = new GameObject ("Faded");
		GUITexture texture = faded.AddComponent<GUITexture> ();
		Fader fader = faded.AddComponent<Fader> ();
		Do ("wait 0.5");
		Assert.Equal (1, texture.color.a);
		fader.Hide ();
		Do ("wait 1");
		// At half a unit a second, one second of hiding takes the alpha from 1 to 0.5, and half a
		// second of showing brings it to 0.75.
		Assert.Equal (0.5f, texture.color.a, 2);
		fader.Show ();
		Do ("wait 0.5");
		Assert.Equal (0.75f, texture.color.a, 2);
		// Held past full or empty, each fade stops there, so the reverse starts at once.
		Do ("wait 1");
		fader.Hide ();
		Do ("wait 0.5");
		// The second of showing reaches full at 1, so half a second of hiding gives 0.75.
		Assert.Equal (0.75f, texture.color.a, 2);
		Do ("wait 2");
		fader.Show ();
		Do ("wait 0.5");
		// Two seconds of hiding from 0.75 stop at 0, and half a second of showing gives 0.25.
		Assert.Equal (0.25f, texture.color.a, 2);
	}
}
