// A plain stand-in for the Unity engine.
namespace UnityEngine
{
	public class Renderer : Component
	{
		public Material material = new Material();
	}
}
