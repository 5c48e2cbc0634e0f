using System;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests {
	/// <summary>
	/// xUnit makes a new class instance for each test, so each test gets a fresh writer and Count
	/// sees only that test's lines.
	/// </summary>
	private readonly StringWriter output = new StringWriter ();

	public GameTests () {
		Console.SetOut (output);
	}

	/// <summary>Registers the build method as scene 0 and loads it, as the start does.</summary>
	private static void Load (Action build) {
		// Clearing first makes this build the only scene, at index 0. Outside a frame LoadScene
		// loads it at once, so objects exist as soon as Load returns.
		PlayerLoop.scenes.Clear ();
		PlayerLoop.scenes.Add (build);
		SceneManager.LoadScene (0);
	}

	/// <summary>
	/// The same keys are held in every frame, so GetKeyDown is true only in the first of them. For
	/// example, Frames (3, "left") gives one press, not three.
	/// </summary>
	private static void Frames (int count, params string[] keys) {
		for (int i = 0; i < count; i++) {
			PlayerLoop.Frame (keys);
		}
	}

	private static T Find<T> (string name) {
		// GameObject.Find returns null for an unknown name, so this throws instead of returning
		// null.
		return GameObject.Find (name).GetComponent<T> ();
	}

	private int Count (string line) {
		// The Multiline anchors and the optional \r match whole lines only, with either line
		// ending. So "Count: 1" does not match "Count: 10".
		return Regex.Matches (output.ToString (), "^" + Regex.Escape (line) + "\r?$", RegexOptions.Multiline).Count;
	}

	/// <summary>Selects the captive by its key and alternates left and right until it flees.</summary>
	private static void Free (string key) {
		PlayerLoop.Frame (key);
		// The name follows Level.Captives, which numbers the captives from 1, so key "2" finds
		// "Victim (2)".
		VictimController victim = Find<VictimController> ("Victim (" + key + ")");
		int presses = 0;
		// The presses alternate, starting with "left". The cap of 100 stops the loop if fleed
		// never becomes true; the goal test expects at most 99.
		while (!victim.fleed && presses < 100) {
			PlayerLoop.Frame (presses++ % 2 == 0 ? "left" : "right");
		}
	}

	[Fact]
	public void NumberKeysSelectOneCaptiveAndShowOnlyItsMarker () {
		Load (Level.Captives);
		GameManager game = Find<GameManager> ("GameManager");
		VictimController[] victims = { game.firstVictim, game.secondVictim, game.thirdVictim };
		GameObject[] markers = { game.marker1, game.marker2, game.marker3 };
		foreach (int key in new[] { 2, 3, 1 }) {
			PlayerLoop.Frame (key.ToString ());
			for (int i = 0; i < 3; i++) {
				Assert.Equal (i + 1 == key, victims [i].selected);
				Assert.Equal (i + 1 == key, markers [i].GetComponent<SpriteRenderer> ().enabled);
			}
		}
	}

	[Fact]
	public void AlternatingPressesOnTheSelectedCaptiveFreeItAtItsGoal () {
		Load (Level.Captives);
		VictimController first = Find<VictimController> ("Victim (1)");
		VictimController second = Find<VictimController> ("Victim (2)");
		PlayerLoop.Frame ("1");
		PlayerLoop.Frame ("right");
		Assert.False (first.cutting);
		PlayerLoop.Frame ("left");
		Assert.True (first.cutting);
		Assert.False (second.cutting);
		// The empty frame releases "left", so the next frame is a fresh press. The test then
		// expects cutting to be false and no "Count: 2", because the same side was pressed twice
		// in a row.
		PlayerLoop.Frame ();
		PlayerLoop.Frame ("left");
		Assert.False (first.cutting);
		Assert.Equal (1, Count ("Count: 1"));
		Assert.Equal (0, Count ("Count: 2"));

		// The private goal is read by reflection. Press 1 was the "left" above, so from press 2
		// even numbers press "right" and odd numbers "left", keeping the sides alternating.
		int goal = (int)typeof (VictimController).GetField ("max", BindingFlags.Instance | BindingFlags.NonPublic).GetValue (first);
		for (int count = 2; count <= goal; count++) {
			Assert.False (first.fleed);
			PlayerLoop.Frame (count % 2 == 0 ? "right" : "left");
		}
		Assert.True (first.fleed);
		Assert.False (first.GetComponent<SpriteRenderer> ().enabled);
		Assert.InRange (goal, 10, 99);
	}

	[Fact]
	public void FreeingAllThreeWithNoGuardWinsOnce () {
		Load (Level.Captives);
		Free ("1");
		Free ("2");
		Free ("3");
		Frames (2);
		Assert.True (Find<GameManager> ("GameManager").isGameover);
		Assert.Equal (1, Count ("GameManager plays win once"));
		Assert.Equal (1, Count ("You win this game!"));
	}

	[Fact]
	public void SoldierCatchesAStruggleAheadWithinItsViewOnly () {
		Load (() => { Level.Captives (); Level.Soldier (-2, -8); });
		GameManager game = Find<GameManager> ("GameManager");
		SoldierMover soldier = Find<SoldierMover> ("soldier");
		Frames (1, "2");
		Frames (1, "left");
		Frames (1, "3");
		Frames (1, "left");
		Frames (1, "1");
		soldier.GetComponent<SoldierDetection> ().visionDistance = 2;
		Frames (1, "left");
		Assert.False (game.isGameover);

		soldier.GetComponent<SoldierDetection> ().visionDistance = 8;
		// The frame with no keys releases "left", so "right" is a new key-down.
		Frames (1);
		Frames (1, "right");
		Assert.True (game.isGameover);
		Assert.Equal ("dead", game.firstVictim.GetComponent<SpriteRenderer> ().sprite.name);
		Assert.Equal (Color.yellow, soldier.GetComponent<SpriteRenderer> ().color);
		float x = soldier.transform.position.x;
		// After the loss the soldier is expected to stay where it stopped.
		Frames (60);
		Assert.Equal (x, soldier.transform.position.x);
	}

	[Fact]
	public void LeaderCyclesItsTargetAndCatchesAStruggleOnItOnly () {
		Load (() => { Level.Captives (); Level.Leader (); });
		LeaderMover leader = Find<LeaderMover> ("leader");
		Frames (1);
		Assert.Equal (1, leader._target);
		// Time.time is a float, so a wait of 1.5 s ends 90 or 91 frames later.
		Frames (89);
		Assert.Equal (1, leader._target);
		Frames (2);
		Assert.Equal (2, leader._target);
		Frames (91);
		Assert.Equal (0, leader._target);

		GameManager game = Find<GameManager> ("GameManager");
		// With _target back at 0, a struggle on captive 2 is expected to go unseen, while one on
		// captive 1 ends the game.
		Frames (1, "2");
		Frames (1, "left");
		Assert.False (game.isGameover);
		Frames (1, "1");
		Frames (1, "left");
		Assert.True (game.isGameover);
		Assert.Equal (Color.yellow, leader.GetComponent<SpriteRenderer> ().color);
		Frames (200);
		Assert.Equal (0, leader._target);
	}

	[Theory]
	[InlineData (false)]
	[InlineData (true)]
	public void SoldierAndLeaderSeeingOneStruggleLoseOnceAndBothStop (bool leaderFirst) {
		// The order of creation sets the order of behaviours, and so which guard's Update runs
		// first in a frame.
		Load (() => {
			Level.Captives ();
			if (leaderFirst) {
				Level.Leader ();
			}
			Level.Soldier (-8, 8);
			if (!leaderFirst) {
				Level.Leader ();
			}
		});
		Frames (1, "2");
		Frames (62);
		Frames (1, "left");
		Assert.Equal (1, Count ("Gameover"));
		Assert.Equal (Color.yellow, Find<SpriteRenderer> ("soldier").color);
		Assert.Equal (Color.yellow, Find<SpriteRenderer> ("leader").color);
	}

	[Fact]
	public void TimerRunningOutLosesOnceThoughBothGuardsThenSeeAStruggle () {
		// Clock (1) lasts 60 frames. After 1 + 58 frames it has not yet run out; 3 more frames
		// pass it.
		Load (() => { Level.Captives (); Level.Soldier (-8, 8); Level.Leader (); Level.Clock (1); });
		Frames (1, "2");
		Frames (58);
		Assert.False (Find<GameManager> ("GameManager").isGameover);
		Frames (3);
		Assert.True (Find<GameManager> ("GameManager").isGameover);
		Frames (1, "left");
		Frames (100);
		Assert.Equal (1, Count ("Time Out!"));
		Assert.Equal (1, Count ("GameManager plays lose after 2 s"));
		Assert.Equal ("victim", Find<SpriteRenderer> ("Victim (2)").sprite.name);
	}

	[Fact]
	public void RBuildsTheLevelAnewAfterALoss () {
		Load (Level.Build);
		GameManager lost = Find<GameManager> ("GameManager");
		Frames (1, "2");
		Frames (1, "left");
		Assert.True (lost.isGameover);

		Frames (1, "r");
		GameManager game = Find<GameManager> ("GameManager");
		Assert.NotSame (lost, game);
		Assert.False (game.isGameover);
		Assert.Equal ("victim", game.secondVictim.GetComponent<SpriteRenderer> ().sprite.name);
		Assert.Equal (-8, Find<Transform> ("soldier").position.x);
	}

	[Theory]
	[InlineData (true)]
	[InlineData (false)]
	public void SoldierWaitsAtEachWaypointFacingTheNextAndLoopsOrStops (bool loop) {
		// The lambda assigns loop on the new mover. The scene holds only the soldier and its two
		// waypoints.
		Load (() => Level.Soldier (-1, 1).loop = loop);
		Transform soldier = Find<Transform> ("soldier");
		// Time.time is a float, so a wait of 1 s ends 60 or 61 frames later.
		Frames (60);
		Assert.Equal ((-1, -1), (soldier.position.x, soldier.localScale.x));
		Frames (2);
		Assert.Equal (1, soldier.localScale.x);
		Assert.True (soldier.position.x > -1);
		Frames (24);
		Assert.Equal ((1, 1), (soldier.position.x, soldier.localScale.x));
		Frames (58);
		Assert.Equal ((1, 1), (soldier.position.x, soldier.localScale.x));
		Frames (3);
		// After the second wait, a looping soldier is expected to turn back toward -1 and leave x
		// = 1, while one that does not loop stays facing 1.
		Assert.Equal (loop ? -1 : 1, soldier.localScale.x);
		Assert.Equal (loop, soldier.position.x < 1);
	}
}
