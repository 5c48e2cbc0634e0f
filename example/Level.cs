// The host's part that a scene plays in Unity: it builds the levels of the game with the names, tags
// and links the scripts use. Art and sound are blank placeholders, a Sprite or AudioClip with a name.
using UnityEngine;

public static class Level {
	/// <summary>Scene 0: the captives, one soldier patrolling across them, the leader and a 60 s timer.</summary>
	public static void Build () {
		Captives ();
		Soldier (-8, 8);
		Leader ();
		Clock (60);
	}

	/// <summary>Scene 1, and part of scene 0: the GameManager with its markers, the three captives at
	/// x = -4, 0 and 4, and the killer.</summary>
	public static void Captives () {
		GameObject manager = new GameObject ("GameManager");
		GameManager game = manager.AddComponent<GameManager> ();
		manager.AddComponent<AudioSource> ();
		game.winSe = new AudioClip { name = "win" };
		game.loseSe = new AudioClip { name = "lose" };
		game.switchSe = new AudioClip { name = "switch" };
		VictimController[] victims = new VictimController[3];
		GameObject[] markers = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			GameObject victim = new GameObject ("Victim (" + (i + 1) + ")") { tag = "Victim" };
			victim.transform.position = new Vector3 (4 * i - 4, 0, 0);
			victims [i] = victim.AddComponent<VictimController> ();
			victims [i].deadSprite = new Sprite { name = "dead" };
			victims [i].attackSe = new AudioClip { name = "attack" };
			victims [i].dieSe = new AudioClip { name = "die" };
			victim.AddComponent<SpriteRenderer> ().sprite = new Sprite { name = "victim" };
			victim.AddComponent<AudioSource> ();
			victim.AddComponent<ParticleSystem> ();
			GameObject rope = new GameObject ("rope (" + (i + 1) + ")");
			rope.transform.parent = victim.transform;
			rope.transform.position = victim.transform.position;
			rope.AddComponent<SpriteRenderer> ().sprite = new Sprite { name = "rope" };
			markers [i] = new GameObject ("marker" + (i + 1));
			markers [i].transform.position = new Vector3 (4 * i - 4, 2, 0);
			SpriteRenderer flag = markers [i].AddComponent<SpriteRenderer> ();
			flag.sprite = new Sprite { name = "marker" };
			flag.enabled = false;
		}
		game.firstVictim = victims [0];
		game.secondVictim = victims [1];
		game.thirdVictim = victims [2];
		game.marker1 = markers [0];
		game.marker2 = markers [1];
		game.marker3 = markers [2];
		new GameObject ("killer").AddComponent<AudioSource> ().clip = new AudioClip { name = "kill" };
	}

	/// <summary>A soldier that starts at the first of its waypoints, one at each x given.</summary>
	public static SoldierMover Soldier (params float[] waypointXs) {
		GameObject soldier = new GameObject ("soldier");
		soldier.transform.position = new Vector3 (waypointXs [0], 0, 0);
		SoldierMover mover = soldier.AddComponent<SoldierMover> ();
		mover.soldier = soldier;
		mover.myWaypoints = new GameObject[waypointXs.Length];
		for (int i = 0; i < waypointXs.Length; i++) {
			mover.myWaypoints [i] = new GameObject ("waypoint (" + (i + 1) + ")");
			mover.myWaypoints [i].transform.position = new Vector3 (waypointXs [i], 0, 0);
		}
		soldier.AddComponent<SoldierDetection> ();
		soldier.AddComponent<SpriteRenderer> ().sprite = new Sprite { name = "soldier" };
		return mover;
	}

	public static void Leader () {
		GameObject leader = new GameObject ("leader");
		leader.transform.position = new Vector3 (0, 4, 0);
		leader.AddComponent<LeaderMover> ().leader = leader;
		leader.AddComponent<LeaderDetection> ();
		leader.AddComponent<SpriteRenderer> ().sprite = new Sprite { name = "leader" };
		leader.AddComponent<Animator> ();
	}

	public static void Clock (float seconds) {
		new GameObject ("timer").AddComponent<Timer> ().timeLeft = seconds;
	}
}
