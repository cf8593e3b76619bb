// A plain stand-in for the Unity engine.

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(int sceneBuildIndex) { EngineLoop.Load(sceneBuildIndex, null); }

		public static Scene GetActiveScene() { return new Scene(EngineLoop.SceneName(EngineLoop.activeScene), EngineLoop.activeScene); }
	}
}
