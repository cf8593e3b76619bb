using UnityEngine;

public class GameStartManger : MonoBehaviour {
	/// <summary>
	/// Set once the opening sniper show has ended or was skipped.
	/// </summary>
	public static bool sniperShowEnd;
}
