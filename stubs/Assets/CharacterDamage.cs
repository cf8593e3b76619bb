// Replaces the outside CharacterDamage script (an enemy's health): a small working replacement
// written from its callers here.
using UnityEngine;

public class CharacterDamage : MonoBehaviour {
	// Set when the enemy's objects are hidden for reuse rather than destroyed.
	public bool respawnObject;
	public float hitPoints = 100f;

	/// <summary>
	/// The damage message: lowers hitPoints and, the first time they reach 0 or below, sends "Die"
	/// to this object.
	/// </summary>
	public void ApplyDamage (float damage) {
		if (hitPoints <= 0) return;
		hitPoints -= damage;
		if (hitPoints <= 0) SendMessage("Die");
	}
}
