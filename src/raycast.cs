using UnityEngine;

public class raycast : MonoBehaviour {
	public GameObject headlight;
	public GameObject lightoff;
	public GameObject green;
	public GameObject red;

	bool headl;
	// Use this for initialization
	void Start () 
	{
	headl=false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(ActivateEnemiesFirst.deadact==true)
		{
		red.SetActive(false);
		}
	}
	
	void FixedUpdate() {
		// Casts backward from the object's facing, along negative local Z, out to 5 units.
		Vector3 fwd = transform.TransformDirection (-Vector3.forward);
		
		Debug.DrawRay (transform.position, fwd, Color.red);

		RaycastHit hit;
		
		if (Physics.Raycast(transform.position, fwd,out hit, 5.0f))
		{
			
			print(hit.transform.gameObject.tag);
			if(hit.transform.gameObject.tag=="Player" && !headl)
			{
				headl=true;
	 			
				// Only the first sighting queues the calls, so the headlight switches once.
				Invoke("mymethod1",3.0f);
				Invoke("mymethod",10.0f);
			}
		}
	}
	void mymethod()
	{
		lightoff.SetActive(true);
		headlight.SetActive(false);
		
	}
	
	void mymethod1()
	{
		lightoff.SetActive(false);
		// Once headl is true it is never reset, so this always turns the headlight on.
		headlight.SetActive(headl);
	}
}
