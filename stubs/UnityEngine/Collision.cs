// A plain stand-in for the Unity engine.
namespace UnityEngine
{
	// The other side of a contact.
	public class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }

		internal Collision(Collider other) { collider = other; }
	}
}
