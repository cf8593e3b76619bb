// A plain stand-in for the Unity engine.
namespace UnityEngine
{
	// Nothing is drawn.
	public static class Gizmos
	{
		public static Color color;

		public static void DrawSphere(Vector3 center, float radius) { }
		public static void DrawWireSphere(Vector3 center, float radius) { }
	}
}
