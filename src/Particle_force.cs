/*
 * Launches a spawned particle object with a random upward tilt and push and adds a light extra
 * downward pull each physics step. After one second it shrinks and fades its particles, and it
 * destroys itself after two seconds.
 */
using UnityEngine;

public class Particle_force : MonoBehaviour {
	float t;
	// Use this for initialization
	void Start () {
		transform.eulerAngles = new Vector3 (Random.Range (-40,-60), Random.Range (-180,180), 0);
		GetComponent<Rigidbody>().AddRelativeForce(Vector3.forward*20f*Random.Range(0.75f,1.5f));
		}
	
	// Update is called once per frame
	void Update () {
		t += Time.deltaTime;
		if(t>1) {
			// Each frame closes 1/30 of the gap to zero, so 1.0 becomes about 0.967, then 0.934;
			// the decay speed follows the frame rate.
			GetComponent<ParticleSystem> ().startSize += (0-GetComponent<ParticleSystem> ().startSize)/30f;
			// Keeps RGB and moves alpha a tenth of the way to zero per frame, for example 1.0 to
			// 0.9 to 0.81.
			GetComponent<ParticleSystem> ().startColor += (new Color(GetComponent<ParticleSystem> ().startColor.r,GetComponent<ParticleSystem> ().startColor.g,GetComponent<ParticleSystem> ().startColor.b,0)-GetComponent<ParticleSystem> ().startColor)/10f ;
		}
		if (t>2) {
			Destroy (gameObject);		
				}
		}
	void FixedUpdate () {
		GetComponent<Rigidbody>().AddForce(-Vector3.up/4f);
	}
}
