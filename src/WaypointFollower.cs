/*
 * Moves the follower at a set speed through this object's EdgeCollider2D points, each shifted 128
 * units down, wrapping around in forward or reverse order.
 */
using UnityEngine;

public class WaypointFollower : MonoBehaviour {
	public Transform follower;
	public float speed;
	public bool reverseDirection;
	EdgeCollider2D path;
	int index;

	void OnEnable () {
		path = GetComponent<EdgeCollider2D>();
	}

	void Update () {
		follower.localPosition = Vector3.MoveTowards(follower.localPosition, NextWaypoint(), speed * Time.deltaTime);
	}

	Vector2 NextWaypoint(){
		// Exact equality holds only once MoveTowards lands on the point, which then advances the
		// index.
		if(new Vector2(follower.localPosition.x, follower.localPosition.y) == path.points[index] - Vector2.up * 128) 
			index = NextIndex();
		return path.points[index] - Vector2.up * 128;
	}

	int NextIndex(){
		if(reverseDirection){
			if( index != 0 ) return index - 1;
			else return path.points.Length - 1;
		} else {
			if( index != path.points.Length - 1 ) return index + 1;
			else return 0;
		}
	}
}
