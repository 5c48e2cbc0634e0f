/*
 * Each frame, finds Victim-tagged objects ahead of the soldier and within visionDistance on x.
 * Seeing one cutting or fled calls die and lose, then the soldier turns yellow and stops moving
 * and detecting.
 */
using UnityEngine;

public class SoldierDetection : MonoBehaviour {

	private bool _stop;
	public float visionDistance = 8.0f;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (_stop) {
			return;
		}
	    
		// もし兵士が向いてる方向に人質がいたら
		int direction = transform.localScale.x > 0 ? 1 : -1;
		GameObject[] VictimsArray = GameObject.FindGameObjectsWithTag ("Victim");
		foreach (var v in VictimsArray) {
			// Multiplying both sides by direction flips the test, so when facing left only victims
			// at equal or smaller x count.
			if (transform.position.x * direction <= v.transform.position.x * direction) {
				if (Mathf.Abs (transform.position.x - v.transform.position.x) < visionDistance) {
					VictimController victim = v.transform.GetComponent<VictimController> ();
					if (victim.cutting || victim.fleed) {
						if (!victim._stop && !GameObject.Find ("GameManager").GetComponent<GameManager> ().isGameover) {
							victim.die ();
							GameObject.Find ("GameManager").GetComponent<GameManager> ().lose ();
						}
						_stop = true;
						GetComponent<SpriteRenderer> ().color = Color.yellow;
						transform.GetComponent<SoldierMover> ()._moving = false;
					}
				}
			}
		}
	}
}
