/*
 * Walks the soldier toward each waypoint in turn at moveSpeed and waits waitAtWaypointTime after
 * each arrival. When loop is set it wraps back to the first waypoint. Facing is set by flipping
 * localScale.x, which SoldierDetection uses as its view direction. Clearing _moving halts it, as
 * detection does.
 */
using UnityEngine;

public class SoldierMover : MonoBehaviour {

	public GameObject soldier;
	[Range (0, 10)]
	public float moveSpeed = 5.0f;
	public GameObject[] myWaypoints;
	public float waitAtWaypointTime = 1.0f;
	public bool loop = true;

	private Transform _transform;
	public int _myWaypointIndex;
	private float _moveTime;

	public bool _moving = true;
	private bool _needChangeDirection = true;


	void Start () {
		_transform = soldier.transform;
		_moveTime = 0;
		_moving = true;
	}

	// Update is called once per frame
	void Update () {
		if (Time.time >= _moveTime) {
			Movement ();
		}
	}


	void Movement () {
		// WayPoint(行き先)が設定されていて、かつ動いているとき
		if (myWaypoints.Length != 0 && _moving) {
			
			// まだ方向転換が必要なとき
			if (_needChangeDirection) {
				// Only indices 0 and 1 set a facing, so any later waypoint keeps the previous one.
				switch (_myWaypointIndex) {
				case 0: // 最初の行き先の時は左
					_transform.localScale = new Vector3 (-1, _transform.localScale.y, _transform.localScale.z);
					break;
				case 1: // 2番目の行き先の時は右
					_transform.localScale = new Vector3 (1, _transform.localScale.y, _transform.localScale.z);
					break;
				default:
					break;
				}
				_needChangeDirection = false;
			}


			// どの行き先に向かって
			_transform.position = Vector3.MoveTowards (_transform.position, myWaypoints [_myWaypointIndex].transform.position, moveSpeed * Time.deltaTime);
			
			// 指定した所についたとき
			if (Vector3.Distance (myWaypoints [_myWaypointIndex].transform.position, _transform.position) <= 0.0f) {
				// 次の行き先に変更して
				_myWaypointIndex++;
				// Arrival needs the distance to be exactly zero. MoveTowards lands on the target
				// once it is within one step, so this is reached. The flag makes the next move
				// turn the soldier first.
				_needChangeDirection = true;
				// 指定時間経ってから、移動を再開する
				_moveTime = Time.time + waitAtWaypointTime;
			}
			
			// waypointが配列のサイズを超えたら、最初のwaypointに行かせる　－　繰り返し
			if (_myWaypointIndex >= myWaypoints.Length) {
				if (loop) {
					_myWaypointIndex = 0;
				} else { // ループしないときは止まる
					_moving = false;
				}
			}
		}
	}

}
