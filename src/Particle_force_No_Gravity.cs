/*
 * Launches a particle object in a random direction at a fixed force, with no extra downward pull.
 * After one second it shrinks and fades its particles each frame, and it destroys itself after 2.5
 * seconds.
 */
using UnityEngine;

public class Particle_force_No_Gravity : MonoBehaviour {
	float t;
	// Use this for initialization
	void Start () {
		transform.eulerAngles = new Vector3 (Random.Range (-90,90), Random.Range (-180,180), 0);
		GetComponent<Rigidbody>().AddRelativeForce(Vector3.forward*30f);
		}
	
	// Update is called once per frame
	void Update () {
		t += Time.deltaTime;
		if(t>1)
        {
			GetComponent<ParticleSystem> ().startSize += (0-GetComponent<ParticleSystem> ().startSize)/30f;
			// Only alpha moves, a tenth of the remaining gap per frame.
			GetComponent<ParticleSystem> ().startColor += (new Color(GetComponent<ParticleSystem> ().startColor.r,GetComponent<ParticleSystem> ().startColor.g,GetComponent<ParticleSystem> ().startColor.b,0)-GetComponent<ParticleSystem> ().startColor)/10f ;
		}
		if (t>2.5f) {
			Destroy (gameObject);		
				}
		}
	}
