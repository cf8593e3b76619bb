using UnityEngine;

/// <summary>
/// On a climbable trigger: while the player is inside, a climb request moves the player to
/// topPoint.
/// </summary>
public class CameraClimber : MonoBehaviour {
	/// <summary>
	/// Static, so InputControl and GUIEvents can reach them without a reference.
	/// </summary>
	public static bool canClimb;
	public static bool climbNow;

	public Transform topPoint;
	Transform player;

	void Awake()
	{
		// The flags are static; a new level starts out of any climb zone.
		canClimb = false;
		climbNow = false;
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.tag == "Player")
		{
			player = col.transform;
			canClimb = true;
		}
	}

	void OnTriggerExit(Collider col)
	{
		if (col.tag == "Player")
		{
			player = null;
			canClimb = false;
		}
	}

	void Update()
	{
		// A climber without the player leaves the request to the one that has it.
		if (climbNow && (player || !canClimb))
		{
			if (player)
				player.position = topPoint.position;
			climbNow = false;
		}
	}
}
