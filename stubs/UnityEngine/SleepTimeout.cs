// A plain stand-in for the Unity engine.

namespace UnityEngine
{
	public static class SleepTimeout
	{
		public const int SystemSetting = -2;
	}
}
