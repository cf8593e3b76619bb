/*
 * Works like ActivateEnemies with a shorter 5-unit proximity radius and no level 7 branch in
 * OnTriggerEnter. Any player contact, collision or ApplyDamage call broadcasts GotActive to each
 * assigned enemy and then hides or destroys the parent. Start still makes the level 7 scene
 * changes when that flag is set, and reads this object's AudioSource.
 */
using UnityEngine;

public class ActivateEnemiesLevel1Ground : MonoBehaviour {
	public GameObject[] enemies;
	public bool disable;
	public bool level7trigger;
	public bool heliBlasttrigger;
	public bool End_heliSoldierTrigger;
	public bool End_heliDownTrigger;
	
	private AnimationController anim;

	public AudioClip Siren;
	AudioSource audio;
	
	public bool destroy = true ;
	// Use this for initialization
	void Start () {
		audio = GetComponent<AudioSource>();
		// A respawning CharacterDamage at or above the parent switches cleanup from destroying the
		// parent to deactivating it.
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
		// The player branch has no level7trigger condition here, so that flag changes nothing on
		// entry.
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
		if(col.gameObject.tag == "Heli")
		{
			enemies[0].BroadcastMessage("GotActive",SendMessageOptions.DontRequireReceiver);
		}
		
		// heliBlasttrigger fires for any collider, including the player, and needs a
		// StartScenceManager on enemies[0].
		if(heliBlasttrigger)
		{
			enemies[0].GetComponent<StartScenceManager>().HeliExplosion();
			
		}
		// The end-scene calls need both their flag and a Heli-tagged collider, and enemies[0] must
		// carry a GameEndSceneManager.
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
		// Collisions also trigger the helicopter explosion for any colliding object when
		// heliBlasttrigger is set.
		if(heliBlasttrigger)
		{
			enemies[0].GetComponent<StartScenceManager>().HeliExplosion();
			
		}
	}
	// Update is called once per frame
	void Update () {
		
		if(GameObject.FindGameObjectWithTag("Player"))
		{
			// Broadcasts each frame while the player is under 5 units away, for example at 4.9
			// units but not at 5.
			if(Vector3.Distance(gameObject.transform.position,GameObject.FindGameObjectWithTag("Player").transform.position)<5f)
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
	
	/// <summary>
	/// Both overloads behave the same: direction and attacker position are not read, and any damage
	/// value activates the enemies.
	/// </summary>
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
