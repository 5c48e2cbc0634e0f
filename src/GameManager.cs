/*
 * Drives the round from the keyboard. Keys 1 to 3 mark one of the three victims as selected and
 * show only that victim's marker sprite, and the round is won once all three report fleed. The
 * isGameover flag, set by win or lose, stops selection and the win check, while R reloads the
 * active scene at any time. Other components call lose and read isGameover. Every sound here goes
 * through the AudioSource fetched in Start, so these calls need Start to have run.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour {
	public VictimController firstVictim;
	public VictimController secondVictim;
	public VictimController thirdVictim;
	public GameObject marker1;
	public GameObject marker2;
	public GameObject marker3;
	public AudioClip winSe;
	public AudioClip loseSe;
	public AudioClip switchSe;
	private AudioSource audiosource;

	public bool isGameover;

	void Start () {
		audiosource = GetComponent<AudioSource> ();
	}
	
	// Update is called once per frame
	void Update () {
		// This check sits before the game-over return, so a restart works after a win or a loss.
		if (Input.GetKey (KeyCode.R)) {
			SceneManager.LoadScene (SceneManager.GetActiveScene ().buildIndex);
		}

		if (isGameover) {
			return;
		}

		// 1で最初の人質を選択し旗を置く、Marker1を表示し他を隠す
		if (Input.GetKeyDown (KeyCode.Alpha1)) {
			playSE(switchSe);
			firstVictim.selected = true;
			secondVictim.selected = false;
			thirdVictim.selected = false;
			marker1.GetComponent<SpriteRenderer> ().enabled = true;
			marker2.GetComponent<SpriteRenderer> ().enabled = false;
			marker3.GetComponent<SpriteRenderer> ().enabled = false;
			print ("Keyboard 1");
		}
		
		// 2で2番目の人質を選択し旗を置く、Marker2を表示し他を隠す
		if (Input.GetKeyDown (KeyCode.Alpha2)) {
			playSE(switchSe);
			firstVictim.selected = false;
			secondVictim.selected = true;
			thirdVictim.selected = false;
			marker1.GetComponent<SpriteRenderer> ().enabled = false;
			marker2.GetComponent<SpriteRenderer> ().enabled = true;
			marker3.GetComponent<SpriteRenderer> ().enabled = false;
			print ("Keyboard 2");
		}
		
		// 3で3番目の人質を選択し旗を置く、Marker3を表示し他を隠す
		if (Input.GetKeyDown (KeyCode.Alpha3)) {
			playSE(switchSe);
			firstVictim.selected = false;
			secondVictim.selected = false;
			thirdVictim.selected = true;
			marker1.GetComponent<SpriteRenderer> ().enabled = false;
			marker2.GetComponent<SpriteRenderer> ().enabled = false;
			marker3.GetComponent<SpriteRenderer> ().enabled = true;
			print ("Keyboard 3");
		}

		// すべて逃げ出したら勝ち！
		if (firstVictim.fleed && secondVictim.fleed && thirdVictim.fleed) {
			win ();
		}
	}

	public void win () {
		isGameover = true;
	        playSE(winSe);
		Debug.Log("You win this game!");
	}

	public void lose () {
		isGameover = true;
		Debug.Log ("Gameover");
                // The clip is assigned to the source and played after two seconds, unlike
                // PlayOneShot, so it replaces the source's current clip.
                audiosource.clip = loseSe;
                audiosource.PlayDelayed(2.0f);
	}

	public void playSE(AudioClip a) {
		    audiosource.PlayOneShot(a);
	}
}
