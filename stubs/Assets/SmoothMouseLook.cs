// Replaces the outside SmoothMouseLook script (the camera look): a small working replacement
// written from its callers here.
using UnityEngine;

public class SmoothMouseLook : MonoBehaviour {
	// Degrees: X turns about the vertical axis, Y pitches (positive looks up).
	public float rotationX, rotationY;

	void Update () {
		rotationX += InputControl.instance.lookX;
		rotationY += InputControl.instance.lookY;
		transform.localRotation = Quaternion.Euler(-rotationY, rotationX, 0);
	}
}
