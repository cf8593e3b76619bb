using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Displays the static log text on this object's Text component every frame.
/// </summary>
public class MyLogger : MonoBehaviour {
	
	public static string log=string.Empty;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		GetComponent<Text>().text = log;
	}
}
