using UnityEngine;
using UnityEngine.UI;

public class gamepadcontroller : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
    {

        // Red while HorizontalA is above 0.5, and grey otherwise, including for negative input.
        if (Input.GetAxis("HorizontalA") > 0.5f)
        {
            gameObject.GetComponent<SkinnedMeshRenderer>().material.color = Color.red;

        }
        else
        {

            gameObject.GetComponent<SkinnedMeshRenderer>().material.color = Color.grey;
 
        }
	
	}
}
