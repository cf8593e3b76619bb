using UnityEngine;

public class IndicatorDistance : MonoBehaviour {
	/// <summary>
	/// Set by GUIEvents.ShowMap while the map is open.
	/// </summary>
	public static bool isShowingMap;
}
