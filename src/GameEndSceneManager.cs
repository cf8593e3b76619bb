using UnityEngine;

/// <summary>
/// The end scene: the helicopter lands, and the soldier reaching it completes the level.
/// </summary>
public class GameEndSceneManager : MonoBehaviour {
	public GameObject landedHeli;
	bool landed;

	public void HeliDown()
	{
		landed = true;
		landedHeli.SetActive(true);
	}

	/// <summary>
	/// Does nothing until the helicopter has landed.
	/// </summary>
	public void SoldierReached()
	{
		if (landed)
		{
			MissionCompletionHandler.instance.complete = true;
			LevelControl.instance.GameStatusChange(GameStatus.Clear);
		}
	}
}
