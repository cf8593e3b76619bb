using UnityEngine;

public class mainmenu : MonoBehaviour {
	/// <summary>
	/// Static, so the flags outlive the scene that sets them.
	/// </summary>
	public static bool levelcompmenu;
	public static bool afterdone;
}
