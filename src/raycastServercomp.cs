/*
 * Each physics step casts a 2-unit ray along the object's forward axis and shows hack while the
 * ray hits a Player-tagged object.
 */
using UnityEngine;

public class raycastServercomp : MonoBehaviour {
public	GameObject hack;
public GameObject levelcomp;
public GameObject panelgui;
bool once;
	// Use this for initialization
	void Start () {
	once=false;
	}
		
	void FixedUpdate() {
		Vector3 fwd = transform.TransformDirection (Vector3.forward);
		
		Debug.DrawRay (transform.position, fwd, Color.red);

		RaycastHit hit;
		
		if (Physics.Raycast(transform.position, fwd,out hit, 2.0f))
		{
			
			print(hit.transform.gameObject.tag);
			// Hitting a non-Player object leaves hack unchanged; only a miss hides it.
			if(hit.transform.gameObject.tag=="Player")
			{
				hack.SetActive(true);
			}
		}
		else
		{
			hack.SetActive(false);
		}
	}
	
	
}
