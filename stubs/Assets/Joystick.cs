// Replaces the outside Joystick script (the on-screen touch stick): a small working replacement
// written from its callers here.
using UnityEngine;

public class Joystick : MonoBehaviour {
	// The stick's screen area in pixels, y counted up from the bottom edge as Touch.position is.
	public Rect area = new Rect(0, 0, 300, 300);
	// -1..1 on each axis, 0 at the area's centre; zero while no finger holds the stick.
	public Vector2 position;
	int fingerId = -1;

	/// <summary>
	/// A finger touching inside the area takes the stick and keeps it, even outside the area (then
	/// clamped to full deflection), until it lifts.
	/// </summary>
	void Update () {
		position = Vector2.zero;
		int owner = -1;
		foreach (Touch touch in Input.touches) {
			if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) continue;
			if (touch.fingerId == fingerId || (fingerId == -1 && owner == -1 && area.Contains(touch.position))) {
				owner = touch.fingerId;
				position = new Vector2(Mathf.Clamp01((touch.position.x - area.x) / area.width) * 2 - 1,
					Mathf.Clamp01((touch.position.y - area.y) / area.height) * 2 - 1);
			}
		}
		fingerId = owner;
	}
}
