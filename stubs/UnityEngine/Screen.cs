// A plain stand-in for the Unity engine.

namespace UnityEngine
{
	// Size settable by the host.
	public static class Screen
	{
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
	}
}
