/*
 * Collects this object's transforms into a static array that FlyCam reads. In the editor it draws
 * each one as a solid sphere of radius 1 and a wire sphere of radius 6.
 */
using UnityEngine;

public class WaypointCam : MonoBehaviour {

	public static Transform[] waypoints;
	public Color WaypointsColor = Color.red;
	public bool draw = true;
	// Use this for initialization
	void Awake () {
		// GetComponentsInChildren includes this object's own transform, so this object is the
		// first waypoint.
		waypoints = gameObject.GetComponentsInChildren<Transform>();
	}
	
	void OnDrawGizmos () {
		if (draw) {
			waypoints = gameObject.GetComponentsInChildren<Transform>();
			foreach(Transform wp in waypoints) {
				Gizmos.color = WaypointsColor;
				Gizmos.DrawSphere(wp.position, 1.0f);
				Gizmos.color = WaypointsColor;
				Gizmos.DrawWireSphere(wp.position, 6.0f);
			}
		}
	}
}
