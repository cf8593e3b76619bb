using UnityEngine;

/// <summary>
/// Holds forward input and tilts the view while the player is inside the stair trigger, then
/// restores the view on exit.
/// </summary>
public class AutoClimbStairs : MonoBehaviour {
	bool climbNow = false;
	SmoothMouseLook sml;
	float rotationY;
	// Use this for initialization
	void Start () {
		sml = Camera.main.transform.parent.GetComponent<SmoothMouseLook>();
	}
	
	// Update is called once per frame
	void Update () {
		if(climbNow)
		{
			InputControl.instance.moveY = 1f;
		}
	}
	
	void OnTriggerEnter(Collider col)
	{
		if(col.tag == "Player")
		{
			climbNow = true;
			InputControl.instance.moveY = 1f;
			// Saves the current look angle so that OnTriggerExit can restore it.
			rotationY = sml.rotationY;
			sml.rotationY = 85f;
        }


	}
	/// <summary>
	/// Only the player inside forces forward input.
	/// </summary>
	void OnTriggerStay(Collider col)
	{
		if(col.tag == "Player")
			InputControl.instance.moveY = 1f;
	}
	/// <summary>
	/// Runs on the player's exit and restores the rotationY saved when it entered.
	/// </summary>
	void OnTriggerExit(Collider col)
	{
		if(col.tag == "Player")
		{
			climbNow = false;
			sml.rotationY = rotationY;
			InputControl.instance.moveY = 0f;
		}
	}
}
