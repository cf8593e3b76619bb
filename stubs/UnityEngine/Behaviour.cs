// A plain stand-in for the Unity engine.

namespace UnityEngine
{
	public class Behaviour : Component
	{
		bool on = true;

		public bool enabled
		{
			get { return on; }
			set
			{
				if (on == value) return;
				on = value;
				MonoBehaviour b = this as MonoBehaviour;
				// Turning enabled off sends no OnDisable here, unlike Unity.
				if (value && (object)b != null && b.awoken && gameObject.activeInHierarchy) EngineLoop.Call(b, "OnEnable");
			}
		}
	}
}
