// A plain stand-in for the Unity engine.
namespace UnityEngine
{
	// Nothing is drawn and no button is clicked.
	public static class GUI
	{
		public static bool Button(Rect position, Texture image, string style) { return false; }
		public static bool Button(Rect position, string text, GUIStyle style) { return false; }
		public static void DrawTexture(Rect position, Texture image) { }
	}
}
