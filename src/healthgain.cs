/*
 * Grants health once when the player is in front of this object's one-unit forward ray. It sets
 * hit points to 1000, hides both health boxes and shows gethealth.
 */
using UnityEngine;
using UnityEngine.UI;

public class healthgain : MonoBehaviour {

    public GameObject healthbox1;
    public GameObject healthbox2;
    public GameObject gethealth;

    public FPSPlayer objhealth;
    public bool once;
    
	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    void FixedUpdate()
        {

        // Fwd track

        Vector3 fwd = transform.TransformDirection(Vector3.forward);
        Debug.DrawRay(transform.position, fwd, Color.red);
        RaycastHit hit;
        if (Physics.Raycast(transform.position, fwd, out hit, 1))
        {
            print(hit.transform.gameObject.tag);
            if (hit.transform.gameObject.tag == "Player" && !once)
                {
                Debug.LogError("EnterHealth");
                gethealth.SetActive(true);
                objhealth.hitPoints = 1000;
                healthbox1.SetActive(false);
                healthbox2.SetActive(false);
                // Once set, later hits do nothing; the field is public, so if it starts as true in
                // the Inspector, no health is granted.
                once = true;
                }

        }
        }
}
