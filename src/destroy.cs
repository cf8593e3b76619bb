using UnityEngine;

public class destroy : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Destroys the object 10 s after Start.
		Destroy(gameObject, 10f);
		}
	
	// Update is called once per frame
	void Update () {
		
	}
}
