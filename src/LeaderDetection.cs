using UnityEngine;

public class LeaderDetection : MonoBehaviour {

	private bool _stop;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (_stop) {
			return;
		}
		
		// LeaderのTargetに番号を足して、対応するVictimを取る
		int target = GetComponent<LeaderMover> ()._target + 1;
		// _target counts from zero, but captive objects are named from one. For example, _target 2
		// looks up "Victim (3)".
		GameObject victimObject = GameObject.Find ("Victim (" + target + ")");
		VictimController victim = victimObject.transform.GetComponent<VictimController> ();
		if (victim.cutting || victim.fleed) {
			// Only the first catch, and only before the game is won or lost, kills the captive and
			// calls lose. The leader freezes either way.
			if (!victim._stop && !GameObject.Find ("GameManager").GetComponent<GameManager> ().isGameover) {

				Debug.Log (GetComponent<LeaderMover> ()._target);

				victim.die ();

				GameObject.Find ("GameManager").GetComponent<GameManager> ().lose ();
			}
			_stop = true;
			GetComponent<SpriteRenderer> ().color = Color.yellow;
			transform.GetComponent<LeaderMover> ()._changing = false;
		}
	}

	void Detected () {

	}
}
