// A plain stand-in for the Unity engine.
namespace UnityEngine
{
	// A bit mask of layers: bit n set means layer n is included.
	public struct LayerMask
	{
		public int value;

		public static implicit operator int(LayerMask m) { return m.value; }
		public static implicit operator LayerMask(int v) { LayerMask m; m.value = v; return m; }
	}
}
