/*
 * Throws a debris piece upward in a random direction with a random size, adds extra gravity each
 * physics step, and fades its material toward white.
 */
using UnityEngine;

public class debris_force : MonoBehaviour {
	float t;
	// Use this for initialization
	void Start () {
		transform.eulerAngles = new Vector3 (Random.Range (-0,-45), Random.Range (-180,180), 0);
		GetComponent<Rigidbody>().AddRelativeForce(Vector3.forward*20f*Random.Range(1f,1.5f));
		transform.localScale = new Vector3 (Random.Range (0.6f,1.2f), Random.Range (0.3f,1f), Random.Range (0.3f,1f));
		}
	
	// Update is called once per frame
	void Update () {
		// Moves a thirtieth of the remaining gap to white each frame; accessing material gives
		// this renderer its own instance.
		GetComponent<Renderer>().material.color += (Color.white - GetComponent<Renderer>().material.color)/30f;
	}
	void FixedUpdate () {
		GetComponent<Rigidbody>().AddForce(-Vector3.up/2f);
		}
	}
