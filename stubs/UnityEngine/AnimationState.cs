// A plain stand-in for the Unity engine.
namespace UnityEngine
{
	public class AnimationState
	{
		public float speed = 1f;
	}
}
