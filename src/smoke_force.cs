/*
 * Waits delay seconds, then launches a smoke puff steeply upward once, with force scaled by
 * force_k, and adds a light downward pull each physics step. Three seconds after launch it starts
 * shrinking and fading its particles, and at seven seconds it destroys itself.
 */
using UnityEngine;

public class smoke_force : MonoBehaviour {
	/// <summary>
	/// t1 counts from spawn toward delay; t only starts counting once delay has passed.
	/// </summary>
	float t1;
	float t;
	public float delay = 0.7f;
	bool expl=false;
	public float force_k = 1f;
	void explo () {
		expl=true;
		transform.eulerAngles = new Vector3 (Random.Range (-50,-85), Random.Range (-180,180), 0);
		GetComponent<Rigidbody>().AddRelativeForce(Vector3.forward*50f*force_k*Random.Range(0.9f,1.1f));
		}
	
	// Update is called once per frame
	void Update () {
		t1 += Time.deltaTime;
		if(t1>=delay) {
			t += Time.deltaTime;
			// The timings here are measured from the delay, so with delay 0.7 the fade starts
			// about 3.7 s after spawn.
			if (t>3){
                print(GetComponent<ParticleSystem>().startSize);
				GetComponent<ParticleSystem> ().startSize += (0-GetComponent<ParticleSystem> ().startSize)/30f;
				GetComponent<ParticleSystem> ().startColor += (new Color(GetComponent<ParticleSystem> ().startColor.r,GetComponent<ParticleSystem> ().startColor.g,GetComponent<ParticleSystem> ().startColor.b,0)-GetComponent<ParticleSystem> ().startColor)/10f ;
			}
			if (t>7) {
				Destroy (gameObject);		
			}
		}
	}
	void FixedUpdate () {

// Update and FixedUpdate both gate on t1, so the launch waits for the same delay.
if(t1>=delay)
{
			if (!expl)
				explo ();
			GetComponent<Rigidbody>().AddForce(-Vector3.up/4f);
		}
	}
}
