// A plain stand-in for the Unity engine.

namespace UnityEngine
{
	// Waits scaled seconds, so at timeScale 0 it waits on.
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
