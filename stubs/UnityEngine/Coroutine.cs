// A plain stand-in for the Unity engine.
using System.Collections;

namespace UnityEngine
{
	// A running coroutine: its routine and when it may step next.
	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		internal readonly IEnumerator routine;
		internal double due;
		internal int frame;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; }
	}
}
