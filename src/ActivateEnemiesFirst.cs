/*
 * Activates enemies like the other ActivateEnemies variants and also drives a red indicator object
 * from the player's distance. GotActive goes to each assigned enemy when the player is within 7
 * units, on player contact or on damage, after which the parent is hidden or destroyed. The static
 * deadact flag is shared by every instance and overrides the indicator, keeping red hidden while
 * it is true. Unlike ActivateEnemies, a player entering still takes the player branch when
 * level7trigger is set.
 */
using UnityEngine;

public class ActivateEnemiesFirst : MonoBehaviour {
	public GameObject[] enemies;
	public GameObject red;
	public GameObject green;
	public GameObject yellow;
	public bool disable;
	public bool level7trigger;
	public bool heliBlasttrigger;
	public bool End_heliSoldierTrigger;
	public bool End_heliDownTrigger;

	/// <summary>
	/// Static, so there is one value for all instances; each instance's Start resets it to false,
	/// so the last Start to run sets it.
	/// </summary>
	public static bool deadact;
	public bool destroy = true ;
	// Use this for initialization
	void Start () {
		deadact = false;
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
			if(env.transform.GetChild(0).name=="Env")
			{
				env=env.transform.GetChild(0).gameObject;
			}
			env.transform.GetChild(0).GetChild(6).gameObject.SetActive(false);
			env.transform.GetChild(2).GetChild(60).gameObject.SetActive(false);
		}
	}
	
	void OnTriggerEnter (Collider col) {
		// Player contact is checked first here, so with level7trigger set the level 7 branch only
		// runs for non-player colliders.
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
		}else if(level7trigger)
		{
			enemies[0].SetActive(true);
			enemies[1].GetComponent<MeshCollider>().enabled = true;
			enemies[2].SetActive(true);
		}
		if(col.gameObject.tag == "Heli")
		{
			// Any collider tagged Heli sends GotActive with no argument to enemies[0] and its
			// children, whatever the flags are.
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

			// deadact hides red every frame. The later branches all check !deadact except the
			// within-7 one, which still broadcasts GotActive.
			if(deadact)
			{
				red.SetActive(false);
			}
			if(Vector3.Distance(gameObject.transform.position,GameObject.FindGameObjectWithTag("Player").transform.position)<7f)
			{
				
				if(!deadact)
				{
					red.SetActive(true);
				}
				foreach(GameObject g in enemies)
				{
					if(g)
					g.BroadcastMessage("GotActive",false,SendMessageOptions.DontRequireReceiver);
				}
			}
			// Red shows from 7 to 25 units and hides beyond 25: at 10 units it turns on, at 30 it
			// turns off. At exactly 7 or exactly 25, no branch changes it.
			if(Vector3.Distance(gameObject.transform.position,GameObject.FindGameObjectWithTag("Player").transform.position)>7f 
			   && Vector3.Distance(gameObject.transform.position,GameObject.FindGameObjectWithTag("Player").transform.position)<25f && !deadact)
			{
				red.SetActive(true);
			}
			if(Vector3.Distance(gameObject.transform.position,GameObject.FindGameObjectWithTag("Player").transform.position)>25f && !deadact)
			{
				red.SetActive(false);
			}
		}
	}
	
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
