/*
 * Models one captive whose rope is cut by alternating left and right presses while it is selected.
 * Each accepted press counts toward a random target set in Start. It also flashes the rope blue
 * for a delay that shrinks faster as the count nears the target. On reaching the target it hides
 * the sprite, emits particles and sets fleed. cutting is true only in frames with an accepted
 * press, and detectors read it along with fleed. die freezes the captive through _stop.
 */
using System.Collections;
using UnityEngine;

public class VictimController : MonoBehaviour {
	public bool selected;
	public bool cutting;
	public bool fleed;
	
	public Sprite deadSprite; 

	private int max;
	private int thirty;
	private int fifty;
	private int seventy;
	private int eighty;
	private int ninety;


	private int count;
	private bool direction;
	private SpriteRenderer sr;
	private SpriteRenderer rope;
	private ParticleSystem particles;

	public bool _stop;

	public AudioClip attackSe;
	public AudioClip dieSe;
	
	private float delay = 0.8f;
	// Use this for initialization
	void Awake () {
		count = 0;
		direction = false;
	}
	
	void Start () {
		sr = GetComponent<SpriteRenderer> ();
		Transform ro = transform.Find ("rope (1)");


		particles = GetComponent<ParticleSystem>();
		if (ro != null) {
			rope = ro.GetComponent<SpriteRenderer> ();
		} else {
			ro = transform.Find ("rope (2)");

			if (ro != null) {
				rope = ro.GetComponent<SpriteRenderer> ();
			} else {
				ro = transform.Find ("rope (3)");
				if (ro != null) {
					rope = ro.GetComponent<SpriteRenderer> ();
				}
			}

		}

		// Integer Random.Range excludes the top, so max is 10 to 99. For example, max 50 gives
		// thresholds of 15, 25, 35 and 45.
		max = Random.Range (10, 100);
		thirty = Mathf.RoundToInt ((float)(max * 0.3));
		fifty = Mathf.RoundToInt ((float)(max * 0.5));
		seventy = Mathf.RoundToInt ((float)(max * 0.7));
		ninety = Mathf.RoundToInt ((float)(max * 0.9));
	}

	

	// Update is called once per frame
	void Update () {
		if (_stop) {
			return;
		}

		if (!fleed) {
			if (cutting) {
				print ("Cutting!");
			}
			
			if (selected) {
				// direction starts false, so the first press must be left, then right, then left
				// again. Pressing the same key twice in a row is ignored.
				if (Input.GetKeyDown ("left") && !direction) {
					Rescue ();
					return;
				} else if (Input.GetKeyDown ("right") && direction) {
					Rescue ();
					return;
				}
			}
			// This is reached on any frame without an accepted press, so cutting stays true for
			// only one frame.
			cutting = false;
		}
	}

	void Rescue () {
		cutting = true;
		direction = !direction;
		count++;
		print ("Count: " + count);

		
		if (count < max) {
			if (count < thirty) {
				StartCoroutine(DelayChangeColorCoroutine(delay));	
			} else if (count >= thirty && count < fifty) {
				    // The multiplier compounds on each press, so 0.8 becomes about 0.788 after the
				    // first press past thirty.
				    delay *= 0.985f;
				    StartCoroutine(DelayChangeColorCoroutine(delay));
			} else if (count >= fifty && count < seventy) {
				    delay *= 0.975f;
				    StartCoroutine(DelayChangeColorCoroutine(delay));
			} else if (count >= seventy && count < ninety) {
				    delay *= 0.965f;
				    StartCoroutine(DelayChangeColorCoroutine(delay));
			} else {
				    delay *= 0.955f;
				    StartCoroutine(DelayChangeColorCoroutine(delay));
			}
		}

		if (count >= max) {
            //エフェクト
			if (particles != null) {
				print ("particles");
				particles.Emit (90);
			}            
			
			
			
            //人質を消して、水槽から逃げ出す
			sr.enabled = false;
			fleed = true;
			print ("CUT OUT! FLEE!");
		}
	}
	
	IEnumerator DelayChangeColorCoroutine(float seconds) 
	{
		if (rope != null) {
			rope.color = Color.blue;
			
			if (seconds > 0) {
				yield return new WaitForSeconds (seconds);
			} else {
				yield return new WaitForSeconds (0);

			}
			
			rope.color = Color.white;
		}

	}

	public void die () {
		GameObject.Find ("killer").GetComponent<AudioSource> ().Play ();
		GetComponent<AudioSource> ().clip = dieSe;
		GetComponent<AudioSource> ().PlayDelayed(1.0f);
		_stop = true;
		GetComponent<SpriteRenderer> ().sprite = deadSprite;
	}


}
