// A plain stand-in for the Unity engine.

namespace UnityEngine
{
	public enum RuntimePlatform { WindowsEditor = 7, Android = 11 }
}
