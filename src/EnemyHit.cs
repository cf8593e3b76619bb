using UnityEngine;

public class EnemyHit : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	/// <summary>
	/// Called by Unity when particles with collision messages hit this object.
	/// </summary>
	void OnParticleCollision()
	{
		print("Collision");
	}
	
}
