/*
 * Handles an enemy's shooting. Fire rate-limits shots by shootingDelay and spends one of
 * bulletsLeft per shot through FireOneShot. It starts the Reload coroutine once the clip is empty.
 * FireOneShot raycasts from forward up to attackRange against mask and damages an FPSPlayer it
 * hits. Reload keeps reloading true for 2.2 s, which EnemyAIGate reads to send the enemy to cover,
 * and then refills the clip.
 */
using UnityEngine;
using System.Collections;
public class EnemyAttack : MonoBehaviour
{
	public ParticleEmitter bulletTracer;
	public Transform Player;
	public LayerMask mask = 3;	
 	public float attackRange = 50f;
	public float damage = 60f;
	
	public AudioClip fireSound;
	public AudioClip reloadSound;
	public float shootingDelay = 0.83f;
	
	public float bulletsLeft = 30f;
	public float bulletsperclip = 30f;
	private float lastShootingTime;
	public Transform forward;
	public GameObject muzzle;
	[HideInInspector]
	public bool reloading;
	AnimationController anim;
	
	public bool  delayBeforeReload;
	
	/// <summary>
	/// The first Fire call only starts the timer, so the first shot comes shootingDelay seconds
	/// later.
	/// </summary>
	bool  isFirstFire = true;
	
	void Start()
	{
		Player = Player ? Player : GameObject.FindGameObjectWithTag("FPSCamera").transform;
		anim = GetComponent<AnimationController>();
		
	}
	
	/// <summary>
	/// Both sniper branches take the same steps. With shootingDelay 0.83, calling this every frame
	/// fires at most once per 0.83 s.
	/// </summary>
	public void Fire(bool sniper = false)
	{
		if( !sniper )
		{
			if( isFirstFire )
	        {
	        	lastShootingTime = Time.time;
	        	isFirstFire = false;
	        }
			if (( Time.time - lastShootingTime) >= shootingDelay && bulletsLeft > 0)
			{
				lastShootingTime = Time.time;
				muzzle.SetActive(true);
				FireOneShot();
				Invoke("MuzzleOff", 0.1f);
			}
			else
			if( bulletsLeft <= 0 && !reloading )
			{
				// Reached when the delay has not elapsed or the clip is empty; a reload starts
				// only for an empty clip.
				StartCoroutine("Reload");
			}
		}
		else
		{
			if( isFirstFire )
	        {
	        	lastShootingTime = Time.time;
	        	isFirstFire = false;
	        }
			if (( Time.time - lastShootingTime) >= shootingDelay && bulletsLeft > 0)
			{
				lastShootingTime = Time.time;
				muzzle.SetActive(true);
				FireOneShot();
				Invoke("MuzzleOff", 0.1f);
			}
			else
			if( bulletsLeft <= 0 && !reloading )
			{
				StartCoroutine("Reload");
			}
		}
	}
	
	/// <summary>
	/// The reloading guard stops repeated calls from stacking. With delayBeforeReload set, no
	/// reload animation is requested here.
	/// </summary>
	IEnumerator Reload()
    {
        
        if(reloading)
            yield break;
        reloading = true;

        if(!delayBeforeReload)
        {
            anim.locked = false;
            anim.UpdateAnimation(AnimationType.reload);

        }
        anim.locked = true;

        if( reloadSound )
		{
			PlaySound.PlayClipAtPoint( reloadSound,transform.position, 1f );				
		}
        yield return new WaitForSeconds(2.2f);
        bulletsLeft = bulletsperclip;
        // Resetting the timer makes the first shot after a reload wait another shootingDelay.
        lastShootingTime = Time.time;
        anim.locked = false;
	
	    reloading = false;

    }
	
	public void FireOneShot()
	{
		anim.UpdateAnimation(AnimationType.fire);
		if( fireSound )
		{
			PlaySound.PlayClipAtPoint(fireSound, transform.position, 1f);
		}
		// Ammo is spent before the raycast, so misses also cost a bullet.
		bulletsLeft--;
		
		RaycastHit hit;
		if (Physics.Raycast (forward.position, forward.forward, out hit, attackRange, mask))
		{
	      	Debug.DrawLine( forward.position, hit.point, Color.red);
			EmitFireParticle();
	      	if (hit.collider.tag == "Player")
	     	{
	        	hit.collider.gameObject.GetComponent <FPSPlayer>().ApplyDamage(damage);
	      	}
		  	else
		      if (hit.collider.name == "Cube")
		      {
		        // A hit on a collider named Cube destroys that collider's parent object.
		        Destroy(hit.collider.transform.parent.gameObject);
		      }
		}		
	}
	
	void EmitFireParticle()
	{
		bulletTracer.Emit();
	}
	
	void MuzzleOff()
	{
		muzzle.SetActive(false);
	}
		
	void RayCastDetection()
	{
		RaycastHit hit;
		Physics.Raycast (transform.position, transform.forward, out hit);
		Vector3 incomingVector = hit.point - transform.position;
		Vector3 reflectVector = Vector3.Reflect( incomingVector, hit.normal );
		Debug.DrawLine( transform.position, hit.point, Color.green ); //incomingvector
		Debug.DrawRay( hit.point, reflectVector, Color.red ); //reflectvector
	}
}
