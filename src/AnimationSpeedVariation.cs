using UnityEngine;

/// <summary>
/// Gives each Animation a random speed between minSpeed and maxSpeed for one shared clip, picked
/// once at start.
/// </summary>
public class AnimationSpeedVariation : MonoBehaviour {
	public Animation[] animationObjs;
	public float minSpeed;
	public AnimationClip animationClip;
	public float maxSpeed=1f;
	// Use this for initialization
	void Start () {
	   foreach(Animation animationObj in animationObjs)
			animationObj[animationClip.name].speed = Random.Range(minSpeed,maxSpeed);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
