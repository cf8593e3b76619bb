// A plain stand-in for the Unity engine.
namespace UnityEngine
{
	// Treated as the box of Collider.
	public class MeshCollider : Collider
	{
	}
}
