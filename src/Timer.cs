/*
 * Counts timeLeft down by frame time and, once it drops below zero, calls lose a single time
 * through the isGameover check.
 */
using UnityEngine;


public class Timer : MonoBehaviour {

	public float timeLeft;
	// Update is called once per frame
	void Update () {
		timeLeft -= Time.deltaTime;
		if (timeLeft < 0) {
			GameManager gameManager = GameObject.Find ("GameManager").GetComponent<GameManager> ();
			if (!gameManager.isGameover) {
				print("Time Out!");
				gameManager.lose ();
			}
		}	
	}
}
