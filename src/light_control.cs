using UnityEngine;

public class light_control : MonoBehaviour {
	float t;
	// Use this for initialization
	void Start () {
		}
	
	// Update is called once per frame
	void Update () {
		t += Time.deltaTime;
		if(t>0.5f) {
			// After 0.5 s, intensity loses 1% per frame (8 becomes 7.92). It never quite reaches
			// 0, and this script does not destroy the object.
			GetComponent<Light> ().intensity += (0-GetComponent<Light> ().intensity)/100f;
			}
		}
	}
