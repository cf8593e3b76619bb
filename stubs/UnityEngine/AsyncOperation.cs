// A plain stand-in for the Unity engine.

namespace UnityEngine
{
	// An async scene load: progress 0 until it applies, then 1.
	public class AsyncOperation : YieldInstruction
	{
		public float progress { get; internal set; }
	}
}
