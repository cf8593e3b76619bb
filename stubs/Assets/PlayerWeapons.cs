// Replaces the outside PlayerWeapons script (the player's weapon switching): a small working
// replacement written from its callers here.
using System.Collections;
using UnityEngine;

public class PlayerWeapons : MonoBehaviour {
	public int currentWeapon;
	// Weapon objects, each with a WeaponBehavior.
	public GameObject[] weaponOrder;

	/// <summary>
	/// Switches to weaponOrder[index] only if it is owned: the old weapon object goes off, the new
	/// one on. The flag is not used here.
	/// </summary>
	public IEnumerator SelectWeapon (int index, bool flag) {
		if (weaponOrder[index].GetComponent<WeaponBehavior>().haveWeapon) {
			weaponOrder[currentWeapon].SetActive(false);
			weaponOrder[index].SetActive(true);
			currentWeapon = index;
		}
		yield break;
	}
}
