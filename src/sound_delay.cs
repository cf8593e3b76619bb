using UnityEngine;

public class sound_delay : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// This overload takes its delay in audio samples, not seconds.
		GetComponent<AudioSource> ().Play (100200);
		}
	
	// Update is called once per frame
	void Update () {
		
	}
}
