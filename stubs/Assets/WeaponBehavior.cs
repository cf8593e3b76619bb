// Replaces the outside WeaponBehavior script (one weapon): a small working replacement written
// from its callers here, which only set haveWeapon.
using UnityEngine;

public class WeaponBehavior : MonoBehaviour {
	public bool haveWeapon;
}
