using UnityEngine;

/// <summary>
/// While enabled, moves its object by velocity each second.
/// </summary>
public class iMove : MonoBehaviour {
	public Vector3 velocity;

	void Update()
	{
		transform.position += velocity * Time.deltaTime;
	}
}
