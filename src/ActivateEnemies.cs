/*
 * Wakes a set of enemies when the player comes near, touches or damages this object. It broadcasts
 * GotActive to each assigned enemy and its children, then hides or destroys the parent object.
 * Start picks hide or destroy from a CharacterDamage above this object and, for the level 7
 * variant, switches off two scene objects. OnTriggerEnter also passes helicopter events to scene
 * managers held in enemies[0]. Update repeats the GotActive broadcast every frame while the player
 * is within 7 units.
 */
using UnityEngine;

public class ActivateEnemies : MonoBehaviour {
	public GameObject[] enemies;
	public bool disable;
	public bool level7trigger;
	public bool heliBlasttrigger;
	public bool End_heliSoldierTrigger;
	public bool End_heliDownTrigger;

	public bool destroy = true ;
	// Use this for initialization
	void Start () {

		// GetComponentInParent starts at the parent itself and walks up. When it finds a
		// CharacterDamage whose respawnObject is set, the parent is only deactivated, not
		// destroyed.
		if(transform.parent.GetComponentInParent<CharacterDamage>())
		{
			if(transform.parent.GetComponentInParent<CharacterDamage>().respawnObject)
			{
				disable = true;

				destroy = false;
			}
			
		}

		if (level7trigger)
		{
			GameObject env = GameObject.Find("Env");
			// If Env holds a nested object also named Env, the child indices below are read from
			// that inner one, so the hierarchy must have children at those indices.
			if(env.transform.GetChild(0).name=="Env")
			{
				env=env.transform.GetChild(0).gameObject;
			}
			env.transform.GetChild(0).GetChild(6).gameObject.SetActive(false);
			env.transform.GetChild(2).GetChild(60).gameObject.SetActive(false);
		}
	}
	
	void OnTriggerEnter (Collider col) {
		// With level7trigger set, the player branch is skipped and any collider entering runs the
		// else branch. That branch expects enemies to hold at least three entries, the second with
		// a MeshCollider.
		if(col.gameObject.tag == "Player" && !level7trigger)
		{
			foreach(GameObject en in enemies)
			{
				if (en)
				{
					en.BroadcastMessage("GotActive",false,SendMessageOptions.DontRequireReceiver);
				}
			}
			if(disable)
			{
				transform.parent.gameObject.SetActive(false);
			}
			// When disable and destroy are both true, the parent is first deactivated and then
			// destroyed at the end of the frame.
			if(destroy)
				Destroy(transform.parent.gameObject);
		}else if(level7trigger)
		{
			enemies[0].SetActive(true);
			enemies[1].GetComponent<MeshCollider>().enabled = true;
			enemies[2].SetActive(true);
		}
		if(col.gameObject.tag == "Heli")
		{
			enemies[0].BroadcastMessage("GotActive",SendMessageOptions.DontRequireReceiver);
		}

		if(heliBlasttrigger)
		{
			enemies[0].GetComponent<StartScenceManager>().HeliExplosion();

		}
		if(End_heliSoldierTrigger && col.tag=="Heli")
		{
			enemies[0].GetComponent<GameEndSceneManager>().SoldierReached();
			
		}
		if(End_heliDownTrigger && col.tag=="Heli")
		{
			enemies[0].GetComponent<GameEndSceneManager>().HeliDown();
			
		}
	}

	void OnCollisionEnter (Collision col) {

		Debug.LogError("yESSSS");
		if(col.gameObject.tag == "Player")
		{
			foreach(GameObject en in enemies)
			{
				if (en)
				{
					en.BroadcastMessage("GotActive",false,SendMessageOptions.DontRequireReceiver);
				}
			}

			if(disable)
			{
				transform.parent.gameObject.SetActive(false);
			}
			if(destroy)
			Destroy(transform.parent.gameObject);
		}
		if(heliBlasttrigger)
		{
			enemies[0].GetComponent<StartScenceManager>().HeliExplosion();
			
		}
	}
	// Update is called once per frame
	void Update () {
		
		if(GameObject.FindGameObjectWithTag("Player"))
		{
			// Runs every frame while in range, so enemies receive GotActive repeatedly rather than
			// once.
			if(Vector3.Distance(gameObject.transform.position,GameObject.FindGameObjectWithTag("Player").transform.position)<7f)
			{
				foreach(GameObject g in enemies)
				{
					if(g)
					g.BroadcastMessage("GotActive",false,SendMessageOptions.DontRequireReceiver);
				}
			}
			if(Vector3.Distance(gameObject.transform.position,GameObject.FindGameObjectWithTag("Player").transform.position)>7f 
			   && Vector3.Distance(gameObject.transform.position,GameObject.FindGameObjectWithTag("Player").transform.position)<18f)
			{
				
			}
			if(Vector3.Distance(gameObject.transform.position,GameObject.FindGameObjectWithTag("Player").transform.position)>18f)
			{
				
			}
		}
	}

    /// <summary>
    /// The damage amount is ignored: any hit activates the enemies and removes the parent, just as
    /// a player contact does.
    /// </summary>
    public void ApplyDamage(float damage)
    {
		foreach(GameObject en in enemies)
		{
			if (en)
			{
				en.BroadcastMessage("GotActive",false,SendMessageOptions.DontRequireReceiver);
			}
		}
		if(disable)
		{
			transform.parent.gameObject.SetActive(false);
		}
		if(destroy)
			Destroy(transform.parent.gameObject);
    }

    public void ApplyDamage(float damage, Vector3 attackDir, Vector3 attackerPos)
    {
		Debug.LogError("ApplyDamage");
		foreach(GameObject en in enemies)
		{
			if (en)
			{
				en.BroadcastMessage("GotActive",false,SendMessageOptions.DontRequireReceiver);
			}
		}
		if(disable)
		{
			transform.parent.gameObject.SetActive(false);
		}
		if(destroy)
		Destroy(transform.parent.gameObject);

    }
}
