// A plain stand-in for the Unity engine.
namespace UnityEngine
{
	public static class Random
	{
		static System.Random rnd = new System.Random();

		// int: min inclusive, max exclusive (min > max gives (max, min]); float: both ends inclusive.
		public static int Range(int min, int max) { return min <= max ? min + rnd.Next(max - min) : min - rnd.Next(min - max); }
		public static float Range(float min, float max) { return min + (max - min) * (float)rnd.NextDouble(); }
	}
}
