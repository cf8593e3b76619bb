// A plain stand-in for the Unity engine.
namespace UnityEngine.UI
{
	public class Slider : Behaviour
	{
		public float value;
	}
}
