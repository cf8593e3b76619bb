// A plain stand-in for the Unity engine.
namespace UnityEngine
{
	// Mass 1; a force adds force * fixedDeltaTime to the velocity (the default force mode); the fixed step moves the object by velocity * dt.
	public class Rigidbody : Component
	{
		public Vector3 velocity;

		public void AddForce(Vector3 force) { velocity += force * Time.fixedDeltaTime; }
		public void AddRelativeForce(Vector3 force) { velocity += transform.rotation * force * Time.fixedDeltaTime; }
	}
}
