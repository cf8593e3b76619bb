// A plain stand-in for the Unity engine.

namespace UnityEngine
{
	// The keys the scripts read, with the engine's numbers.
	public enum KeyCode
	{
		Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		C = 99, E = 101, F = 102, M = 109, P = 112, Q = 113, R = 114, V = 118,
		F1 = 282, LeftShift = 304, Mouse0 = 323, Mouse2 = 325
	}
}
