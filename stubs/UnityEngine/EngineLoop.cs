// A plain stand-in for the Unity engine: the host's loop (frames, lifecycle, invokes, coroutines, destroys, scenes).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineLoop
	{
		class Pending { public MonoBehaviour owner; public string method; public double due; public float repeat; }

		const double Eps = 1e-5;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> routines = new List<Coroutine>();
		internal static bool inFrame;
		internal static int activeScene;
		static readonly List<Pending> invokes = new List<Pending>();
		static readonly List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>>();
		static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
		static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();
		static string[] buildList = new string[0];
		static int loadScene = -1;
		static AsyncOperation loadOp;
		static double fixedTime;

		// Build index i is names[i].
		public static void SetBuildList(params string[] names) { buildList = names; }

		// Called when scene index loads, to create its objects.
		public static void SetSceneBuilder(int index, Action build) { builders[index] = build; }

		public static void Frame(float deltaTime)
		{
			inFrame = true;
			Time.frameCount++;
			float dt = deltaTime * Time.timeScale;
			Time.deltaTime = Time.smoothDeltaTime = dt;
			Time.now += dt;
			foreach (MonoBehaviour b in Live())
				if (!b.started && Runs(b)) {
					b.started = true;
					Call(b, "Start");
				}
			fixedTime += dt;
			while (Time.fixedDeltaTime > 0f && fixedTime + Eps >= Time.fixedDeltaTime) {
				fixedTime -= Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				Pass("FixedUpdate");
				EngineHooks.FixedStep(Time.fixedDeltaTime);
			}
			Time.deltaTime = dt;
			Pass("Update");
			EngineHooks.FrameStep(Time.deltaTime);
			foreach (Animator a in All<Animator>())
				if (a.enabled)
					foreach (Component c in a.gameObject.components.ToArray()) {
						MonoBehaviour b = c as MonoBehaviour;
						if ((object)b != null && b.started && Runs(b)) Call(b, "OnAnimatorMove");
					}
			foreach (Pending p in invokes.ToArray()) {
				if (!p.owner) invokes.Remove(p);
				else if (p.due <= Time.now + Eps) {
					if (p.repeat > 0f) p.due += p.repeat;
					else invokes.Remove(p);
					if (!Call(p.owner, p.method)) Debug.LogError("Trying to Invoke method: " + p.owner.GetType().Name + "." + p.method + " couldn't be called.");
				}
			}
			foreach (Coroutine c in routines.ToArray()) {
				if (!c.owner || !c.owner.gameObject.activeInHierarchy) routines.Remove(c);
				else if (Time.frameCount >= c.frame && c.due <= Time.now + Eps) Step(c);
			}
			Pass("OnGUI");
			foreach (KeyValuePair<Object, double> d in doomed.ToArray())
				if (d.Value <= Time.now + Eps) {
					doomed.Remove(d);
					DestroyNow(d.Key);
				}
			inFrame = false;
			Input.EndFrame();
			if (loadOp != null) loadOp.progress = Math.Min(1f, loadOp.progress + 0.25f);
			if (loadScene >= 0 && (loadOp == null || loadOp.progress >= 1f)) ApplyLoad();
		}

		// Drops every object and all engine state, as at program start.
		public static void Reset()
		{
			DropAll();
			inFrame = false;
			activeScene = 0;
			loadScene = -1;
			loadOp = null;
			buildList = new string[0];
			builders.Clear();
			fixedTime = 0;
			Time.now = 0;
			Time.deltaTime = Time.smoothDeltaTime = 0f;
			Time.fixedDeltaTime = 0.02f;
			Time.timeScale = 1f;
			Time.frameCount = 0;
			Input.Reset();
			PlayerPrefs.prefs.Clear();
			Application.platform = RuntimePlatform.WindowsEditor;
			Application.openedURL = null;
			Application.quitCalled = false;
			Screen.width = 1280;
			Screen.height = 720;
			Screen.sleepTimeout = SleepTimeout.SystemSetting;
			EngineHooks.Reset();
		}

		// Live components of type T on active objects.
		internal static List<T> All<T>() where T : Component
		{
			List<T> list = new List<T>();
			foreach (GameObject g in objects)
				if (g.activeInHierarchy)
					foreach (Component c in g.components) {
						T t = c as T;
						if ((object)t != null) list.Add(t);
					}
			return list;
		}

		static List<MonoBehaviour> Live() { return All<MonoBehaviour>(); }

		static bool Runs(MonoBehaviour b) { return !b.destroyed && b.awoken && b.enabled && b.gameObject.activeInHierarchy; }

		static void Pass(string name)
		{
			foreach (MonoBehaviour b in Live())
				if (b.started && Runs(b)) Call(b, name);
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
		{
			invokes.Add(new Pending { owner = owner, method = method, due = Time.now + time, repeat = repeat });
		}

		// Whether the behaviour has the method pending; cancel drops those.
		internal static bool Invokes(MonoBehaviour owner, string method, bool cancel)
		{
			Predicate<Pending> mine = p => (object)p.owner == (object)owner && p.method == method;
			return cancel ? invokes.RemoveAll(mine) > 0 : invokes.Exists(mine);
		}

		// One step of a coroutine: WaitForSeconds waits scaled time, any other value one frame.
		internal static void Step(Coroutine c)
		{
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { Debug.LogError(e); more = false; }
			if (!more) {
				routines.Remove(c);
				return;
			}
			WaitForSeconds w = c.routine.Current as WaitForSeconds;
			c.due = Time.now + (w != null ? w.seconds : 0f);
			c.frame = Time.frameCount + 1;
		}

		// The method named so on the behaviour's class or its bases, private too: with a value the one-parameter
		// form (else the parameterless one); without, the parameterless form (else one with an optional parameter).
		internal static MethodInfo Find(Type type, string name, bool withValue)
		{
			MethodInfo found;
			if (methods.TryGetValue((type, name, withValue), out found)) return found;
			MethodInfo zero = null, one = null;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name) {
						int n = m.GetParameters().Length;
						if (n == 0 && zero == null) zero = m;
						else if (n == 1 && one == null) one = m;
					}
			found = withValue ? one ?? zero : zero ?? (one != null && one.GetParameters()[0].IsOptional ? one : null);
			methods[(type, name, withValue)] = found;
			return found;
		}

		// Calls the method; a number converts to the parameter's type. An exception is logged, as the engine does.
		internal static object Run(MonoBehaviour b, MethodInfo m, object value)
		{
			try {
				ParameterInfo[] ps = m.GetParameters();
				object[] args = null;
				if (ps.Length == 1) {
					Type pt = ps[0].ParameterType;
					args = new object[] { value == null ? ps[0].DefaultValue : pt.IsInstanceOfType(value) ? value : Convert.ChangeType(value, pt) };
				}
				return m.Invoke(b, args);
			} catch (Exception e) {
				Debug.LogError(e is TargetInvocationException ? e.InnerException : e);
				return null;
			}
		}

		// A lifecycle call or an Invoke; a method returning IEnumerator runs as a coroutine.
		internal static bool Call(MonoBehaviour b, string name)
		{
			MethodInfo m = Find(b.GetType(), name, false);
			if (m == null) return false;
			IEnumerator routine = Run(b, m, null) as IEnumerator;
			if (routine != null) b.StartCoroutine(routine);
			return true;
		}

		// Sends a message to every behaviour of an active object; true if one had the method.
		internal static bool Send(GameObject go, string name, object value)
		{
			if (!go.activeInHierarchy) return false;
			bool got = false;
			foreach (Component c in go.components.ToArray()) {
				MonoBehaviour b = c as MonoBehaviour;
				MethodInfo m = (object)b == null || b.destroyed ? null : Find(b.GetType(), name, value != null);
				if (m == null) continue;
				got = true;
				IEnumerator routine = Run(b, m, value) as IEnumerator;
				if (routine != null) b.StartCoroutine(routine);
			}
			return got;
		}

		internal static void Destroy(Object obj, float t)
		{
			if (!obj) return;
			if (!inFrame && t <= 0f) DestroyNow(obj);
			else doomed.Add(new KeyValuePair<Object, double>(obj, Time.now + t));
		}

		static void DestroyNow(Object obj)
		{
			if (!obj) return;
			GameObject go = obj as GameObject;
			if ((object)go != null) {
				Transform p = go.transform.parentT;
				if ((object)p != null) p.children.Remove(go.transform);
				Kill(go);
			} else if (!(obj is Transform)) {
				Component c = (Component)obj;
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
		}

		static void Kill(GameObject go)
		{
			go.destroyed = true;
			objects.Remove(go);
			foreach (Component c in go.components) c.destroyed = true;
			foreach (Transform t in go.transform.children) Kill(t.gameObject);
		}

		static void DropAll()
		{
			foreach (GameObject g in objects) {
				g.destroyed = true;
				foreach (Component c in g.components) c.destroyed = true;
			}
			objects.Clear();
			invokes.Clear();
			routines.Clear();
			doomed.Clear();
		}

		internal static string SceneName(int index) { return index >= 0 && index < buildList.Length ? buildList[index] : ""; }

		// A load applies at the end of the frame it is asked in, or of the next frame when asked between frames;
		// an async one rises a quarter a frame and applies when it reaches 1.
		internal static void Load(int index, AsyncOperation op)
		{
			loadScene = index;
			loadOp = op;
		}

		static void ApplyLoad()
		{
			int index = loadScene;
			loadScene = -1;
			loadOp = null;
			DropAll();
			activeScene = index;
			Action build;
			if (builders.TryGetValue(index, out build)) build();
		}
	}
}
