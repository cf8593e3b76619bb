// A plain stand-in for the Unity engine.
namespace UnityEngine
{
	public class AnimationClip : Object
	{
	}
}
