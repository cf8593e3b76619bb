/*
 * Each physics step casts a 2-unit ray backward from the object and shows buttoncanv when the ray
 * strikes a Player-tagged object.
 */
using UnityEngine;

public class raycastServer : MonoBehaviour {
public GameObject buttoncanv;
	// Use this for initialization
	void Start () {
	
	}
		
	void FixedUpdate() {
		Vector3 fwd = transform.TransformDirection (-Vector3.forward);
		
		Debug.DrawRay (transform.position, fwd, Color.red);

		RaycastHit hit;
		
		if (Physics.Raycast(transform.position, fwd,out hit, 2.0f))
		{
			
			print(hit.transform.gameObject.tag);
			// Hitting a non-Player object leaves buttoncanv unchanged; only a miss hides it.
			if(hit.transform.gameObject.tag=="Player")
			{
				buttoncanv.SetActive(true);
			}
		}
		else
		{
			buttoncanv.SetActive(false);
		}
	
	}
}
