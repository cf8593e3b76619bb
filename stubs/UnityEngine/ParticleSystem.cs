// A plain stand-in for the Unity engine.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		public float startSize = 1f;
		public Color startColor = Color.white;
	}
}
