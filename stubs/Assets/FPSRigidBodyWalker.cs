// Replaces the outside FPSRigidBodyWalker script (the player's walking): a small working
// replacement written from its callers here, which only set crouched.
using UnityEngine;

public class FPSRigidBodyWalker : MonoBehaviour {
	public bool crouched;
}
