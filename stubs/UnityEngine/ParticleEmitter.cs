// A plain stand-in for the Unity engine.
namespace UnityEngine
{
	// No particles: counts the Emit calls.
	public class ParticleEmitter : Component
	{
		public int emitCount;

		public void Emit() { emitCount++; }
	}
}
