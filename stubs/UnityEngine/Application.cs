// A plain stand-in for the Unity engine.

namespace UnityEngine
{
	public static class Application
	{
		// Set by the host.
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.WindowsEditor;
		// Recorded for the host to read.
		public static string openedURL { get; internal set; }
		public static bool quitCalled { get; internal set; }

		public static int loadedLevel { get { return EngineLoop.activeScene; } }
		public static string loadedLevelName { get { return EngineLoop.SceneName(EngineLoop.activeScene); } }

		public static void LoadLevel(int index) { EngineLoop.Load(index, null); }

		public static AsyncOperation LoadLevelAsync(int index)
		{
			AsyncOperation op = new AsyncOperation();
			EngineLoop.Load(index, op);
			return op;
		}

		public static void OpenURL(string url) { openedURL = url; }
		public static void Quit() { quitCalled = true; }
	}
}
