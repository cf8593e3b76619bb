/*
 * After delay seconds, pushes the object once along its current facing, with force scaled by
 * force_k. From 0.2 s after that it shrinks and fades the particles each frame, and it destroys
 * itself at seven seconds.
 */
using UnityEngine;

public class smoky_explosion : MonoBehaviour {
	float t1;
	float t;
	/// <summary>
	/// Unassigned, it is zero, so the push happens on the first physics step.
	/// </summary>
	public float delay;
	bool expl=false;
	public float force_k = 1f;
	void explo () {
		expl=true;
		// No rotation is set, so the direction comes from how the object was spawned.
		GetComponent<Rigidbody>().AddRelativeForce(Vector3.forward*200f*force_k*Random.Range(0.9f,1.1f));
		}
	
	// Update is called once per frame
	void Update () {
		t1 += Time.deltaTime;
		if(t1>=delay) {
			t += Time.deltaTime;
			if (t>0.2f){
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
		// expl limits the push to the first physics step after the delay.
		if (t1>=delay)
		if (!expl)
			explo ();
	}
}
