using UnityEngine;
using System.Collections;

/// <summary>
/// Hands out the level's cover points to enemies, one enemy a point.
/// </summary>
public class EnemiesCoverPointsManager : MonoBehaviour {
	public static EnemiesCoverPointsManager instance;

	public CoverPoint[] coverPoints;
	public CoverPoint selectedPoint;

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Picks the free cover point nearest position and marks it occupied. With none free,
	/// selectedPoint stays null.
	/// </summary>
	public IEnumerator GetClosestCoverPoint(Vector3 position)
	{
		selectedPoint = null;
		CoverPoint closest = null;
		float closestDistance = 0f;
		foreach (CoverPoint point in coverPoints)
		{
			if (point.occupied)
				continue;
			float distance = Vector3.Distance(position, point.transform.position);
			if (closest == null || distance < closestDistance)
			{
				closest = point;
				closestDistance = distance;
			}
		}
		if (closest != null)
		{
			closest.occupied = true;
			selectedPoint = closest;
		}
		yield break;
	}
}
