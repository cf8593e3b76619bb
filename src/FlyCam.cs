/*
 * Steers this object along the static waypoint list that WaypointCam fills. Each frame it turns
 * gradually toward the current waypoint and moves along its own forward direction. Once the
 * waypoint is closer than magnitudeMax in local space, it moves to the next one, wrapping back to
 * the first.
 */
using UnityEngine;

public class FlyCam : MonoBehaviour {

	int currentWaypoint;
	
	public float rotateSpeed = 1f;
	public float moveSpeed = 10.0f;
	public float magnitudeMax = 10.0f;
	
	void Update() {
		if(WaypointCam.waypoints.Length>0) {
			var relativePoint = transform.InverseTransformPoint(WaypointCam.waypoints[currentWaypoint].position);
			var targetPoint = WaypointCam.waypoints[currentWaypoint].position;
			var nextrotation = Quaternion.LookRotation(targetPoint - transform.position);
			transform.rotation = Quaternion.Slerp(transform.rotation, nextrotation, Time.deltaTime*rotateSpeed);
			Vector3 fwd = transform.TransformDirection(Vector3.forward);
			transform.position += fwd * moveSpeed * Time.deltaTime;
			if(relativePoint.magnitude < magnitudeMax) {
				currentWaypoint++;
				if( currentWaypoint >= WaypointCam.waypoints.Length ) {
					currentWaypoint = 0;
				}
			}
		}
	}
}
