using UnityEngine;

/// <summary>
/// Tells whether the level's mission is complete.
/// </summary>
public class MissionCompletionHandler : MonoBehaviour {
	public static MissionCompletionHandler instance;

	public bool complete;

	void Awake()
	{
		instance = this;
	}
}
