// A plain stand-in for the Unity engine.

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// Inside a frame the object goes at the frame's end (or after t scaled seconds); outside a frame at once.
		public static void Destroy(Object obj, float t = 0f) { EngineLoop.Destroy(obj, t); }

		// A destroyed object counts as null.
		public static implicit operator bool(Object exists) { return (object)exists != null && !exists.destroyed; }
		public static bool operator ==(Object x, Object y) { bool a = x, b = y; return !a || !b ? a == b : ReferenceEquals(x, y); }
		public static bool operator !=(Object x, Object y) { return !(x == y); }
	}
}
