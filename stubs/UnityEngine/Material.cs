// A plain stand-in for the Unity engine.
namespace UnityEngine
{
	public class Material : Object
	{
		public Color color = Color.white;
	}
}
