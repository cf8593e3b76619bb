/*
 * Drives an Animator through one bool per AnimationType, setting only the requested state true
 * unless locked is set.
 */
using UnityEngine;

public class AnimationController : MonoBehaviour {

	private Animator anim;
	public bool locked = false;
	// Use this for initialization
	void Start () {
	  anim =GetComponent<Animator>();
	}


	public void UpdateAnimation(AnimationType index)
	{
		if (locked) return;
		// Assumes the values from idle to die are contiguous.
		for (int i = (int)AnimationType.idle; i <= (int)AnimationType.die; i++)
	     {
			AnimationType state = (AnimationType)i;
			anim.SetBool(state.ToString(),index==state);
	     }
	}


}
