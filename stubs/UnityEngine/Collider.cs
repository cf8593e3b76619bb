// A plain stand-in for the Unity engine.
namespace UnityEngine
{
	// An axis-aligned box around its transform's position: center offset, full size.
	public class Collider : Component
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		public bool isTrigger;
		public bool enabled = true;

		internal Vector3 min { get { return transform.position + center - size / 2f; } }
		internal Vector3 max { get { return transform.position + center + size / 2f; } }
	}
}
