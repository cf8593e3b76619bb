// A plain stand-in for the Unity engine.
using System.Collections.Generic;

namespace UnityEngine
{
	// Kept in memory; ints and strings apart, as the engine keeps them.
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			object v;
			return prefs.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}

		public static void SetInt(string key, int value) { prefs[key] = value; }

		public static string GetString(string key, string defaultValue = "")
		{
			object v;
			return prefs.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
		}

		public static void SetString(string key, string value) { prefs[key] = value; }
		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static void DeleteKey(string key) { prefs.Remove(key); }
		public static void Save() { }
	}
}
