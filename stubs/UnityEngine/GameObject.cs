// Part of the Unity engine stand-in: GameObject, Component and Behaviour (components, activation, tags, messages).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Keeps each object's components in a list whose first entry is its Transform, registers live
	/// objects with Engine, and passes activation, enabling, new components and messages on to
	/// Engine calls.
	/// </summary>
	public sealed class GameObject : Object
	{
		[NonSerialized] internal readonly List<Component> components = new List<Component>();
		[NonSerialized] internal bool activeSelfFlag = true, isAsset, persistent;
		[NonSerialized] Transform tr;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool live)
		{
			objName = name;
			tr = new Transform();
			Attach(tr);
			if (live) Engine.objects.Add(this); else isAsset = true;
		}

		public Transform transform => tr;
		public GameObject gameObject => this;
		/// <summary>
		/// Any string is accepted as a tag in this stub, and CompareTag just compares strings,
		/// while Unity throws on setting an undefined tag and logs an error when comparing against
		/// one.
		/// </summary>
		public string tag { get; set; } = "Untagged";
		/// <summary>
		/// Any int is stored as the layer here; Unity accepts only layers 0 to 31 and reports an
		/// error otherwise.
		/// </summary>
		public int layer { get; set; }
		public bool activeSelf => activeSelfFlag;
		public bool activeInHierarchy => activeSelfFlag && (tr.parent == null || tr.parent.gameObject.activeInHierarchy);
		[Obsolete("Use activeSelf / SetActive")] public bool active { get => activeInHierarchy; set => SetActive(value); }
		public bool CompareTag(string t) => tag == t;

		/// <summary>Activating sends Awake (first time) and OnEnable to the hierarchy's behaviours; deactivating sends OnDisable and stops their coroutines.</summary>
		public void SetActive(bool value)
		{
			if (value == activeSelfFlag) return;
			bool was = activeInHierarchy;
			activeSelfFlag = value;
			if (!isAsset && was != activeInHierarchy) Engine.ActiveChanged(this, !was);
		}

		/// <summary>An active object by name, or by path "A/B/C" (a leading "/" anchors the path at a root).</summary>
		public static GameObject Find(string name)
		{
			foreach (var go in Engine.objects.ToArray()) if (go.activeInHierarchy && PathIs(go.transform, name)) return go;
			return null;
		}
		static bool PathIs(Transform t, string path)
		{
			var parts = path.Trim('/').Split('/');
			for (int i = parts.Length - 1; i >= 0; i--, t = t.parent) if (t == null || t.gameObject.objName != parts[i]) return false;
			return !path.StartsWith("/") || t == null;
		}

		internal void Attach(Component c) { c.go = this; components.Add(c); }
		internal void SwapTransform(Transform nt) { nt.CopyFrom(tr); components[components.IndexOf(tr)] = nt; tr.destroyed = true; tr = nt; nt.go = this; }

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			if (type == typeof(RectTransform)) { if (!(tr is RectTransform)) SwapTransform(new RectTransform()); return tr; }
			// Only the first type (m_Type0) of each RequireComponent is honoured here, whereas
			// Unity also adds the second and third types the attribute can name.
			foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (rc.m_Type0 == typeof(RectTransform) && !(tr is RectTransform)) SwapTransform(new RectTransform());
				else if (!rc.m_Type0.IsAbstract && GetComponent(rc.m_Type0) == null) AddComponent(rc.m_Type0);
			var c = (Component)Activator.CreateInstance(type, true);
			Engine.Defaults(c);
			Attach(c);
			if (!isAsset) Engine.Added(c);
			return c;
		}

		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
		public Component GetComponent(Type type) { foreach (var c in components) if (type.IsInstanceOfType(c)) return c; return null; }
		public T[] GetComponents<T>() => components.FindAll(c => c is T).ConvertAll(c => (T)(object)c).ToArray();
		public T GetComponentInChildren<T>(bool includeInactive = false) { var a = GetComponentsInChildren<T>(includeInactive); return a.Length > 0 ? a[0] : default; }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var l = new List<T>();
			void Walk(Transform t) { if (!includeInactive && !t.gameObject.activeInHierarchy) return; foreach (var c in t.gameObject.components) if (c is T x) l.Add(x); foreach (var ch in t.children) Walk(ch); }
			Walk(tr);
			return l.ToArray();
		}
		public T GetComponentInParent<T>() { for (var t = tr; t != null; t = t.parent) if (t.gameObject.activeInHierarchy && t.gameObject.GetComponent<T>() is T x && x != null) return x; return default; }

		/// <summary>Calls the named method on every MonoBehaviour of this (active) object, as animation events and SendMessage do.</summary>
		public void SendMessage(string methodName)
		{
			if (!Send(methodName, null)) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>Calls the named method on every live MonoBehaviour of this object if it is active; whether one had it.</summary>
		internal bool Send(string methodName, object arg)
		{
			bool found = false;
			if (activeInHierarchy) foreach (var c in components.ToArray()) if (c is MonoBehaviour mb && !mb.destroyed) found |= Engine.Message(mb, methodName, arg);
			return found;
		}
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject go;
		public GameObject gameObject => go;
		public Transform transform => go?.transform;
		public string tag { get => go.tag; set => go.tag = value; }
		public bool CompareTag(string t) => go.tag == t;
		public T GetComponent<T>() => go.GetComponent<T>();
		public T GetComponentInChildren<T>(bool includeInactive = false) => go.GetComponentInChildren<T>(includeInactive);
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);
		public T GetComponentInParent<T>() => go.GetComponentInParent<T>();
		public void SendMessage(string methodName) => go.SendMessage(methodName);
	}

	public class Behaviour : Component
	{
		internal bool enabledFlag = true;
		/// <summary>Turning a MonoBehaviour on or off on an active object sends OnEnable/OnDisable (coroutines keep running, as in the engine).</summary>
		public bool enabled
		{
			get => enabledFlag;
			set { if (value == enabledFlag) return; enabledFlag = value; if (this is MonoBehaviour mb) Engine.EnabledChanged(mb); }
		}
		public bool isActiveAndEnabled => enabledFlag && go != null && go.activeInHierarchy;
	}
}
