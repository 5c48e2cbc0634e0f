/*
 * Steps the leader's target index around the victim count on a timer and sends it to the Animator.
 * Other code reads _target and clears _changing to freeze it.
 */
using UnityEngine;

public class LeaderMover : MonoBehaviour {

	public GameObject leader;
	private Transform _transform;

	public int _target;
	public int _target_max;
	private float _waitTime;
	public float waitTime = 1.5f;
	public bool loop = true;

	public bool _changing = true;


	void Start () {
		_transform = leader.transform;
		_target_max = GameObject.FindGameObjectsWithTag ("Victim").Length;
		_target = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if (Time.time >= _waitTime) {
			ChangeTarget ();
		}
	}

	void ChangeTarget () {
		if (_target_max != 0 && _changing) {
			// With three victims the index goes 0, 1, 2, 0. The first frame already moves it to 1,
			// because _waitTime starts at 0.
			_target = (_target + 1) % _target_max;
			_waitTime = Time.time + waitTime;
		    GetComponent<Animator> ().SetInteger ("target", _target);
		}
	}
}
