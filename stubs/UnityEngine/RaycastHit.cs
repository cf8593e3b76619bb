// A plain stand-in for the Unity engine.
namespace UnityEngine
{
	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public Vector3 normal;

		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}
}
