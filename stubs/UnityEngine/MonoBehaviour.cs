// A plain stand-in for the Unity engine.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		// Awake the first time its object is active, then OnEnable if enabled.
		internal void Activate()
		{
			if (!awoken) {
				awoken = true;
				EngineLoop.Call(this, "Awake");
			}
			if (enabled && !destroyed && gameObject.activeInHierarchy) EngineLoop.Call(this, "OnEnable");
		}

		public void Invoke(string methodName, float time) { EngineLoop.AddInvoke(this, methodName, time, 0f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { EngineLoop.AddInvoke(this, methodName, time, repeatRate); }
		public void CancelInvoke(string methodName) { EngineLoop.Invokes(this, methodName, true); }
		public bool IsInvoking(string methodName) { return EngineLoop.Invokes(this, methodName, false); }

		// Runs the routine at once up to its first yield, then from the frame loop.
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!gameObject.activeInHierarchy) {
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine(this, routine);
			EngineLoop.routines.Add(c);
			EngineLoop.Step(c);
			return c;
		}

		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo m = EngineLoop.Find(GetType(), methodName, false);
			IEnumerator routine = m == null ? null : EngineLoop.Run(this, m, null) as IEnumerator;
			if (routine != null) return StartCoroutine(routine);
			Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
			return null;
		}

		public static void print(object message) { Debug.Log(message); }
	}
}
