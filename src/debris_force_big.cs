/*
 * Holds a debris piece inert until delay seconds pass. Then FixedUpdate launches it once with a
 * random tilt, force and size and enables its collider. After that, extra gravity pulls it down
 * each physics step while Update fades it toward white.
 */
using UnityEngine;

public class debris_force_big : MonoBehaviour {
	float t;
	public float delay = 0.7f;
	bool expl=false;
	// Use this for initialization
	void Start () {
		// The collider stays off until explo runs.
		GetComponent<Collider>().enabled=false;
	}
	void explo  () {
		expl = true;
		GetComponent<Collider>().enabled=true;
		transform.eulerAngles = new Vector3 (Random.Range (-0,-45), Random.Range (-180,180), 0);
		GetComponent<Rigidbody>().AddRelativeForce(Vector3.forward*30f*Random.Range(1f,1.5f));
		transform.localScale = new Vector3 (Random.Range (0.9f,1.4f), Random.Range (0.8f,1.2f), Random.Range (0.9f,1.4f));
		}
	
	// Update is called once per frame
	void Update () {
		t += Time.deltaTime;
		if (t>=delay) {

			GetComponent<Renderer>().material.color += (Color.white - GetComponent<Renderer>().material.color) / 30f;

				}
			}
	void FixedUpdate () {
		if (t>=delay) {
			// expl makes the launch happen on only the first physics step after the delay.
			if (!expl)
				explo ();
			GetComponent<Rigidbody>().AddForce(-Vector3.up/2f);
						}
		}
	}
