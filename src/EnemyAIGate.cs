/*
 * Drives an enemy that idles or patrols until it notices the player, then chases, takes cover and
 * shoots through EnemyAttack. Update is the main loop. While inactive, it walks waypoints and
 * raycasts for the player, and calls GotActive on a sighting. Once active, it chases while beyond
 * attackDistance. Inside that range it asks EnemiesCoverPointsManager for a cover point, then
 * stops and fires or reloads. EnemyAttack.reloading flows through ReloadAnims into wasReloading,
 * which moves the agent from the cover's safe point to its firing point. UpdateTransform and
 * UpdateRespawn save and restore the spawn pose.
 */
using UnityEngine;
using System.Collections;

[RequireComponent (typeof (NavMeshAgent))]
public class EnemyAIGate : MonoBehaviour
{
	
	/// <summary>
	/// Switches Update between the patrol/watch branch and the combat branch; set by GotActive,
	/// cleared by GotDeactive and Die.
	/// </summary>
	[SerializeField] private bool isActive;
    private bool canChase = true;
    private bool isDead;
    public Transform Player;
    public Transform t;
    public AudioClip siren;
    private AudioSource audio;    
 
    public float chaseSpeed = 2.0f;    
    public float attackDistance = 10.0f;  
    public float listenDistance = 20.0f;
     /// <summary>
     /// Attack aims at Player.position minus this vector, a point 0.21 further along +x and 2.90
     /// lower than the player transform.
     /// </summary>
     private Vector3 eyeHeight = new Vector3( -0.21f, 2.90f, 0f );

    public float patrolSpeed = 2.0f;
	
    AnimationController anim;	
    NavMeshAgent navMeshAgent;
    public GameObject colliderss;
    CoverPoint coverPoint;
    public Transform seenDetection;
    
    /// <summary>
    /// Only bit 9 is set, so the OverlapSphere in activateNeighbours returns only colliders on
    /// layer 9.
    /// </summary>
    public LayerMask mask = 1 << 9;
	
    public bool patrol;
    public GameObject[] wayPoints;
    /// <summary>
    /// Current waypoint; DoPatrol wraps it back to 0 after the last one.
    /// </summary>
    [HideInInspector]
    public int index;
    /// <summary>
    /// Limits the AudioSource to playing on the first active frame after Start.
    /// </summary>
    bool  playonce;
	
	/// <summary>
	/// Set by ReloadAnims one second after a reload pass, so a later Attack pass moves to the
	/// cover's firing point instead of shooting.
	/// </summary>
	private bool wasReloading;
    /// <summary>
    /// Set while chasing from beyond attackDistance, so the first frame back inside it requests a
    /// fresh cover point even after listenDistance has become 700.
    /// </summary>
    private bool findCover;

    /// <summary>
    /// Spawn pose, captured by UpdateTransform and put back by UpdateRespawn.
    /// </summary>
    [HideInInspector]
    public Vector3 postion;
    [HideInInspector]
    public Quaternion rotation;
    [HideInInspector]
    public bool goneOffline;
    EnemyAttack enemyAttack;

    /// <summary>
    /// Keeps a second activateNeighbours run from starting while one is still stepping through its
    /// colliders.
    /// </summary>
    [HideInInspector]
    public bool busyInActivation;

    public bool debugLog;

  void Start ()
  {
    playonce = false;
    audio = GetComponent<AudioSource>();
		Player = Player ? Player : GameObject.FindGameObjectWithTag("FPSCamera").transform;
    anim = GetComponent<AnimationController>();
   
    UpdateTransform();
		
	enemyAttack = GetComponent<EnemyAttack>();
	
    navMeshAgent = GetComponent<NavMeshAgent>();
		InvokeRepeating("UpdateAI", 1, 1);
  }
	
  void Update()
  {
    // Measured in 3D, so height differences count toward every range check below.
    float dist = GetDistance();
		if( isActive && !isDead )
		{       
			if (!playonce)
	        {
	            audio.Play();
	            playonce = true;
	        }
      		// An active enemy outside listenDistance does nothing this frame.
      		if( dist < listenDistance )
			{
    			if( dist > attackDistance && canChase )
    			{
    				chase();
                    findCover = true;

                    // Leaving the attack range frees the occupied cover point.
                    if (coverPoint != null)
                    {
                        coverPoint.occupied = false;
                        coverPoint = null;
                    }
    			}
    			else
    			{  
					canChase = true;                    

                    // listenDistance is below 700 only until the first attack pass sets it to 700.
                    // After that, a new cover point is requested only on the first frame back in
                    // range after a chase.
                    if (listenDistance < 700f || findCover)
                    {
                        FindAndHideUnderCover();
                        findCover = false;
                    }

                    // chase re-targets the player every frame with stoppingDistance set to
                    // attackDistance; Attack then acts only once the agent has slowed below 1.
                    chase ();
                    Attack ();
			        listenDistance = 700f;
			
    			}
			}
    	}
    	else
		if( !isDead )
    	{
    		if( patrol )
    		{
    			DoPatrol();
    		}
			
			// Ray goes 20 units from the enemy's own forward.
			if( CanSeePlayer())
			{
				 GotActive();
			}
			
			// A sighting from seenDetection inside attackDistance activates the enemy, and so does
			// a player closer than 3 units, without any sight check.
			if( (dist < attackDistance && CanSeePlayer( seenDetection )) || dist < 3f )
			{
				GotActive();
			}
    	}
    	else
    	{
    		anim.locked = false;
    		anim.UpdateAnimation(AnimationType.idle);
    	}
    }
	
	
		public void GotActive(bool nearbyOnly = false)
		{
			if( !isDead )
			{
				// Activation widens hearing to 200, which is still below the 700 set after the
				// first attack pass; an enemy already active keeps its own.
				if( !isActive )
					listenDistance = 200f;
				// These run only for a living enemy; the colliderss handling below runs either
				// way.
				isActive = true;
				patrol = false;
			}
			
			// colliderss is hidden when CharacterDamage has a respawnObject and destroyed
			// otherwise.
			if( colliderss )
			{
				if( GetComponent<CharacterDamage>().respawnObject )
				{
					colliderss.SetActive( false );
				}
				else
				{
					Destroy( colliderss, 0 );
				}
			}	
		
		}
		
		public void GotDeactive(  )
		{
			isActive = false;
		}
	
		public bool amIActive()
		{
			return isActive;
		}
	
	/// <summary>
	/// Sends GotActive upward from each other layer-9 object whose collider is within radius. It
	/// waits one second after every collider, skipped ones included, so 5 colliders take 5 seconds.
	/// It exits at once if a run is in progress, or if barrelBullets is above 0 while
	/// BarrelBulletsStatusProp is true.
	/// </summary>
	public IEnumerator activateNeighbours( float radius )
	{
        if (busyInActivation || (PlayerProfile.instance.barrelBullets > 0 && PlayerProfile.instance.BarrelBulletsStatusProp) )
		{
			yield break;
		}
		busyInActivation = true;
	
		Collider[] enemies = Physics.OverlapSphere ( transform.position, radius, mask );
		foreach (var enemy in enemies) {
			if( enemy != null )
			{
				// only active game objects on enemies layer
				if( enemy.gameObject.layer == 9 && gameObject != enemy.gameObject )
				{
				    enemy.gameObject.SendMessageUpwards("GotActive",true,SendMessageOptions.DontRequireReceiver);
				}
			}
			yield return new WaitForSeconds(1);
		}		
		
		busyInActivation = false;
	}
	
	
	
	/// <summary>
	/// Nothing happens while the agent moves at 1 or more. Once it has stopped, the enemy either
	/// starts ReloadAnims during a reload, goes to the firing point on the pass after a reload, or
	/// faces the player and shoots or advances.
	/// </summary>
	public void Attack()
	{
	    if( navMeshAgent.velocity.magnitude < 1f )
	    {
	        navMeshAgent.Stop(true);
	        anim.UpdateAnimation( AnimationType.idle );
	        if(enemyAttack.reloading)
	        {
	            StartCoroutine(ReloadAnims());
	        }
			else
			if( wasReloading )
			{
				GotoFirePoint();
				wasReloading = false;
			}
	        else
	        {
	            transform.LookAt (Player.position - eyeHeight);
					// Fires only while the distance from t to this enemy is under 5.
					float dist = Vector3.Distance(t.transform.position, transform.position);
		            Debug.LogError(dist);
		            if (dist < 5)
		            {
		                anim.UpdateAnimation(AnimationType.fire);
		                enemyAttack.Fire();
		            }
		            else
		            {
		                anim.UpdateAnimation(AnimationType.run);
		                // Moves the transform directly, because the agent was stopped above.
		                transform.position += transform.forward * chaseSpeed * Time.deltaTime;
		            }
	
	        }
	    }
		
	}
	
    /// <summary>
    /// Polls every 0.02 s until the manager's selectedPoint is non-null, then claims it and runs to
    /// its safe point.
    /// </summary>
    IEnumerator UpdateCoverPoint()
    {
        StartCoroutine(EnemiesCoverPointsManager.instance.GetClosestCoverPoint(Player.position));
        while (EnemiesCoverPointsManager.instance.selectedPoint == null)
        {
            yield return new WaitForSeconds(0.02f);
        }
        coverPoint = EnemiesCoverPointsManager.instance.selectedPoint;
        HideUnderCover();
    }

    /// <summary>
    /// Runs to the safe point, then one second later copies EnemyAttack.reloading into
    /// wasReloading.
    /// </summary>
    IEnumerator ReloadAnims()
    {
        anim.locked = false;
        HideUnderCover();
        yield return new WaitForSeconds(1f);
		wasReloading = enemyAttack.reloading;

    }



    /// <summary>
    /// Does nothing without a cover point. The lock is lifted only for the run request and then
    /// restored to its previous value. stoppingDistance 0 makes the agent go all the way to the
    /// point.
    /// </summary>
    void HideUnderCover()
    {
        if (coverPoint != null)
        {
            bool tempLock = anim.locked;
            anim.locked = false;
            anim.UpdateAnimation(AnimationType.run);
            anim.locked = tempLock;
            navMeshAgent.destination = coverPoint.safePoint.position;
            navMeshAgent.stoppingDistance = 0f;
            navMeshAgent.speed = chaseSpeed;
        }

    }
	

	/// <summary>
	/// Mirrors HideUnderCover, but targets the cover's firing point.
	/// </summary>
	void GotoFirePoint()
	{
		if( coverPoint != null )
		{
            bool tempLock = anim.locked;
            anim.locked = false;
            anim.UpdateAnimation(AnimationType.run);
            anim.locked = tempLock;
			navMeshAgent.destination = coverPoint.firingPoint.position;
            navMeshAgent.stoppingDistance = 0f;
            navMeshAgent.speed = chaseSpeed;
		}
	}
  
    void FindAndHideUnderCover()
    {
        StartCoroutine(UpdateCoverPoint());
    }

    /// <summary>
    /// Revives the enemy and flags goneOffline; GotActive then turns combat back on and handles
    /// colliderss.
    /// </summary>
    public void SetUpRespawn()
    {
        isDead = false;
        goneOffline = true;
        GotActive();
    }

    /// <summary>
    /// Returns the enemy to the pose captured by UpdateTransform, which Start calls, and clears
    /// goneOffline.
    /// </summary>
    public void UpdateRespawn()
    {
        transform.position = postion;
        transform.rotation = rotation;
        goneOffline = false;
        anim.locked = false;
        canChase = true;
        anim.locked = false;

        anim.UpdateAnimation(AnimationType.idle);
    }

    public void UpdateTransform()
    {
        postion = transform.position;
        rotation = transform.rotation;
    }
	
	/// <summary>
	/// Turns patrol off if there are no waypoints or the current entry is missing.
	/// </summary>
	void DoPatrol()
	{
		if(wayPoints == null || wayPoints.Length == 0 || !wayPoints[index])
		{
			patrol = false;
			return;
		}
	    anim.UpdateAnimation(AnimationType.walk);
	    navMeshAgent.destination = wayPoints[index].transform.position;
	    navMeshAgent.stoppingDistance = 0f;
	    navMeshAgent.speed = patrolSpeed;
	
	    // Ignores height by comparing against the enemy's x/z at the waypoint's y; within 0.1 it
	    // advances. With 4 waypoints, index 3 becomes 4 % 4 = 0.
	    if(Vector3.Distance(wayPoints[index].transform.position, new Vector3(transform.position.x, wayPoints[index].transform.position.y, transform.position.z)) < 0.1f)
	    {
	        index = ++index % wayPoints.Length;
	    }
	}
	
	/// <summary>
	/// Marks the enemy dead so Update falls to its idle branch, plays siren at this spot, stops the
	/// agent and destroys colliderss.
	/// </summary>
	void Die()
	{
		GotDeactive();
		isDead  = true;
		PlaySound.PlayClipAtPoint( siren, transform.position, 1f );
		navMeshAgent.Stop(true);
		if( colliderss )
		{
			Destroy( colliderss );
		}
	}

  /// <summary>
  /// stoppingDistance equal to attackDistance makes the agent halt at attack range.
  /// </summary>
  void  chase()
  {
    anim.UpdateAnimation(AnimationType.run);
    navMeshAgent.SetDestination(Player.position);
    navMeshAgent.stoppingDistance = attackDistance;
    navMeshAgent.speed = chaseSpeed;
  }
	
	
	
	void GoOutOfSight()
	{
		
	}


  float GetDistance()
  {
    return Vector3.Distance(Player.position, transform.position);
  }
  float GetDistanceIgnoringHeight()
  {
    return Vector3.Distance(Player.position, new Vector3(transform.position.x, Player.position.y, transform.position.z));
  }
  /// <summary>
  /// True only if the first collider within 20 units along t.forward is tagged Player, so anything
  /// in between blocks sight. t defaults to this transform, and lookBefore turns t to the player
  /// first.
  /// </summary>
  public bool CanSeePlayer(Transform t = null, bool lookBefore = false)
  {
	  if( !t )
	  {
		  t = transform;
	  }
	  // just little trick to remove look function if not needed
	  if( lookBefore )
	  {
		t.LookAt(Player.position);
	  }
    RaycastHit hit;
    if (Physics.Raycast(t.position, t.forward, out hit, 20f))
      if (hit.collider.tag == "Player")
      {        
        return true;
      }
    return false;
  }
  /// <summary>
  /// Flattens the direction to the horizontal plane and returns true within 0.5 units; otherwise it
  /// turns at a 3 × deltaTime slerp step and returns false.
  /// </summary>
  bool MoveTowards(Vector3 position)
  {
    Vector3 dir = position - transform.position;
    dir.y = 0f;

    // don't need to move anywhere
    if (dir.magnitude < 0.5f)
    {
      return true;
    }
    // rotate towards the position
    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(dir), 3f * Time.deltaTime);
    transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);

    // change velocity to move forward
    // but only if we are facing that direction
    Vector3 velocity = transform.TransformDirection(Vector3.forward);
    float dot = Vector3.Dot(velocity, dir.normalized);
    // clamp the dot product so we don't walk backwards when facing the opposite direction
    dot = Mathf.Clamp01(dot);
    velocity = velocity * chaseSpeed * dot;

    return false;
  }
  /// <summary>
  /// Turns at a 1 × deltaTime slerp step, slower than MoveTowards, and skips directions under 0.01.
  /// </summary>
  void RotateTowards(Vector3 position)
  {
    Vector3 dir = position - transform.position;
    dir.y = 0f;

    // don't need to rotate anywhere if close
    if (dir.magnitude < 0.01f)
    {
      return;
    }
    // rotate towards the position
    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(dir), Time.deltaTime);
    transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
  }
  
  void OnAnimatorMoves()
  {   
  }
  /// <summary>
  /// Forces idle while patrolling whenever the agent is nearly still, below 0.1.
  /// </summary>
  void OnAnimatorMove()
  {
    if (navMeshAgent.velocity.magnitude < 0.1f && patrol)
    {
      anim.UpdateAnimation(AnimationType.idle);
    }

  }
}
