using UnityEngine;

/// <summary>
/// Lets the intro skip cut the player's stand-up animation short.
/// </summary>
public class LevelRestartManager : MonoBehaviour {
	public static LevelRestartManager instance;

	public Animation standupAnimation;

	void Awake()
	{
		instance = this;
	}

	public void SkipStandupAnim()
	{
		standupAnimation.Stop();
	}
}
