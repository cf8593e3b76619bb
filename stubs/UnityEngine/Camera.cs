// A plain stand-in for the Unity engine.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float farClipPlane = 1000f;
		public float fieldOfView = 60f;

		// The first enabled camera on an active object tagged "MainCamera".
		public static Camera main
		{
			get
			{
				foreach (Camera c in EngineLoop.All<Camera>())
					if (c.enabled && c.tag == "MainCamera") return c;
				return null;
			}
		}

		// No projection: the ray starts at the camera and runs along its forward.
		public Ray ScreenPointToRay(Vector3 position) { return new Ray(transform.position, transform.forward); }
	}
}
