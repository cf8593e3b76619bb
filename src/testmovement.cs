using UnityEngine;

public class testmovement : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
			
		// Per-frame, not per-second: sinks faster at higher frame rates, e.g. 12 units per second
		// at 60 fps.
		transform.position=new Vector3(transform.position.x,transform.position.y-0.2f,transform.position.z);
	}
}
