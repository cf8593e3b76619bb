using UnityEngine;

/// <summary>
/// Placed in the menu to reset time after a scene left it paused or slowed.
/// </summary>
public class MenuTimeScale : MonoBehaviour {
	
	void Awake() {
		Time.timeScale = 1f;
		// 0.02 s is Unity's default physics step (50 Hz).
		Time.fixedDeltaTime = 0.02f;
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
 
}
