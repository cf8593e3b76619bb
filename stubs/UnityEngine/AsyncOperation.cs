// A plain stand-in for the Unity engine.

namespace UnityEngine
{
	// An async scene load: progress rises a quarter a frame; the scene switches when it reaches 1.
	public class AsyncOperation : YieldInstruction
	{
		public float progress { get; internal set; }
	}
}
