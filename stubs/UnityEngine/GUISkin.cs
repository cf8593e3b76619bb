// A plain stand-in for the Unity engine.
namespace UnityEngine
{
	public class GUISkin : Object
	{
		public GUIStyle[] customStyles = new GUIStyle[0];
	}
}
