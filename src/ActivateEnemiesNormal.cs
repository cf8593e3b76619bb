/*
 * Activates the assigned enemies only through events: the player entering the trigger, the player
 * colliding, or damage arriving through ApplyDamage. There is no proximity check, since Update is
 * empty. Each activation broadcasts GotActive to every non-null enemy and then hides or destroys
 * the parent. With level7trigger set, entering colliders instead switch on enemies[0] and
 * enemies[2] and enable the collider on enemies[1].
 */
using UnityEngine;

public class ActivateEnemiesNormal : MonoBehaviour {
	public GameObject[] enemies;
	public bool disable;
	public bool level7trigger;
	public bool heliBlasttrigger;
	public bool End_heliSoldierTrigger;
	public bool End_heliDownTrigger;

	/// <summary>
	/// Defaults to true; if disable is also true, the parent is deactivated and then destroyed.
	/// </summary>
	public bool destroy = true ;
	// Use this for initialization
	void Start () {
		// A respawning CharacterDamage above means deactivate rather than destroy, so destroy is
		// forced off.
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
		if(col.gameObject.tag == "Player" && !level7trigger)
		{
			foreach(GameObject en in enemies)
			{
				// Null or already destroyed entries are skipped, since a destroyed
				// UnityEngine.Object tests false.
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
		// Runs after the branch above, so a Heli collider with level7trigger set gets both the
		// level 7 activation and this broadcast.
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
		// The collision path mirrors the trigger path but has no level7trigger or end-scene
		// handling.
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
    /// Damage amount, direction and attacker are all ignored; one call is enough to activate.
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
