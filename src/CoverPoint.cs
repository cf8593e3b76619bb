using UnityEngine;

/// <summary>
/// A place an enemy takes: it hides at safePoint and fires from firingPoint.
/// </summary>
public class CoverPoint : MonoBehaviour {
	public bool occupied;
	public Transform safePoint;
	public Transform firingPoint;
}
