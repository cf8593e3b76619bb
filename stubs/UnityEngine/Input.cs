// A plain stand-in for the Unity engine.
using System.Collections.Generic;

namespace UnityEngine
{
	// The host sets the state; "Down" holds from when the host presses until the end of the next frame.
	public static class Input
	{
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>();
		static readonly HashSet<string> buttons = new HashSet<string>(), buttonsDown = new HashSet<string>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static string[] joysticks = new string[0];

		public static Touch[] touches { get; private set; } = new Touch[0];
		public static Vector3 mousePosition { get; private set; }

		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetButton(string buttonName) { return buttons.Contains(buttonName); }
		public static bool GetButtonDown(string buttonName) { return buttonsDown.Contains(buttonName); }

		/// <summary>
		/// An axis the host never set gives 0 here, whereas Unity throws for an axis name that is
		/// not set up.
		/// </summary>
		public static float GetAxis(string axisName)
		{
			float v;
			axes.TryGetValue(axisName, out v);
			return v;
		}

		/// <summary>
		/// Returns the same value as GetAxis here, whereas Unity's GetAxis is smoothed and only
		/// GetAxisRaw gives the unsmoothed value.
		/// </summary>
		public static float GetAxisRaw(string axisName) { return GetAxis(axisName); }
		public static string[] GetJoystickNames() { return (string[])joysticks.Clone(); }
		public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }

		public static void SetKey(KeyCode key, bool down)
		{
			if (!down) keys.Remove(key);
			else if (keys.Add(key)) keysDown.Add(key);
		}

		public static void SetButton(string buttonName, bool down)
		{
			if (!down) buttons.Remove(buttonName);
			else if (buttons.Add(buttonName)) buttonsDown.Add(buttonName);
		}

		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
		public static void SetJoystickNames(params string[] names) { joysticks = names; }
		public static void SetTouches(params Touch[] list) { touches = list; }
		public static void SetMousePosition(Vector3 position) { mousePosition = position; }
		public static void SetMouseButton(int button, bool down) { SetKey(KeyCode.Mouse0 + button, down); }

		internal static void EndFrame()
		{
			keysDown.Clear();
			buttonsDown.Clear();
		}

		internal static void Reset()
		{
			keys.Clear();
			buttons.Clear();
			axes.Clear();
			EndFrame();
			joysticks = new string[0];
			touches = new Touch[0];
			mousePosition = Vector3.zero;
		}
	}
}
