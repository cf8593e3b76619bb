// A plain stand-in for the Unity engine.
namespace UnityEngine
{
	public class Light : Behaviour
	{
		public float intensity = 1f;
	}
}
