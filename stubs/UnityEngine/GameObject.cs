// A plain stand-in for the Unity engine.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public string tag { get; set; } = "Untagged";
		public int layer { get; set; }
		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			EngineLoop.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && ((object)transform.parentT == null || transform.parentT.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Deactivating the object here calls nothing, whereas Unity calls OnDisable on the
		/// behaviours that stop being active in the hierarchy.
		/// </summary>
		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy) Wake(this);
		}

		// Awake (first time) and OnEnable for the behaviours of an object that has just become active, and its children.
		static void Wake(GameObject go)
		{
			foreach (Component c in go.components.ToArray()) {
				MonoBehaviour b = c as MonoBehaviour;
				if ((object)b != null) b.Activate();
			}
			foreach (Transform t in go.transform.children.ToArray())
				if (t.gameObject.active) Wake(t.gameObject);
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T) return (T)(object)c;
			return default(T);
		}

		public T[] GetComponentsInChildren<T>()
		{
			List<T> list = new List<T>();
			Collect(this, list);
			return list.ToArray();
		}

		static void Collect<T>(GameObject go, List<T> list)
		{
			if (!go.activeInHierarchy) return;
			foreach (Component c in go.components)
				if (c is T) list.Add((T)(object)c);
			foreach (Transform t in go.transform.children) Collect(t.gameObject, list);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (!components.Exists(c => r.type.IsInstanceOfType(c))) AddComponent(r.type);
			Component added = (Component)Activator.CreateInstance(type, true);
			added.gameObject = this;
			components.Add(added);
			MonoBehaviour b = added as MonoBehaviour;
			if ((object)b != null && activeInHierarchy) b.Activate();
			return added;
		}

		/// <summary>
		/// Only an exact name is matched here, whereas Unity also accepts a path such as
		/// "Parent/Child" and walks the hierarchy by it.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject g in EngineLoop.objects)
				if (g.name == name && g.activeInHierarchy) return g;
			return null;
		}

		/// <summary>
		/// A tag nobody has set here just gives null, whereas Unity throws for a tag that is not
		/// defined in the project.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject g in EngineLoop.objects)
				if (g.tag == tag && g.activeInHierarchy) return g;
			return null;
		}

		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			Check(EngineLoop.Send(this, methodName, value), methodName, options);
		}

		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

		public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool got = false;
			for (Transform t = transform; (object)t != null; t = t.parentT) got |= EngineLoop.Send(t.gameObject, methodName, value);
			Check(got, methodName, options);
		}

		public void SendMessageUpwards(string methodName, SendMessageOptions options) { SendMessageUpwards(methodName, null, options); }

		public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			Check(Broadcast(this, methodName, value), methodName, options);
		}

		public void BroadcastMessage(string methodName, SendMessageOptions options) { BroadcastMessage(methodName, null, options); }

		static bool Broadcast(GameObject go, string methodName, object value)
		{
			bool got = EngineLoop.Send(go, methodName, value);
			foreach (Transform t in go.transform.children.ToArray()) got |= Broadcast(t.gameObject, methodName, value);
			return got;
		}

		static void Check(bool got, string methodName, SendMessageOptions options)
		{
			if (!got && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
	}
}
