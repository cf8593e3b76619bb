// A plain stand-in for the Unity engine.
using System;

namespace UnityEngine
{
	// Log and LogError print to standard error, as the engine writes its log apart from the program; nothing is drawn.
	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}
}
