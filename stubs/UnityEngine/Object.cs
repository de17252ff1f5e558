// Part of the Unity engine stand-in: UnityEngine.Object (identity, equals null once destroyed, Instantiate, Destroy, Find) and ScriptableObject.
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace UnityEngine
{
	// Newtonsoft writes engine objects as {"name": …} only (their graphs point back at themselves).
	[JsonObject(MemberSerialization.OptIn)]
	public class Object
	{
		static int lastId;
		[NonSerialized] internal bool destroyed;
		[NonSerialized] internal string objName = "";
		[NonSerialized] readonly int id = ++lastId;

		[JsonProperty]
		public string name
		{
			get => this is Component c ? c.gameObject?.objName : objName;
			set { if (this is Component c) c.gameObject.objName = value; else objName = value; }
		}
		public int GetInstanceID() => id;
		public override string ToString() => destroyed ? "null" : name + " (" + GetType().FullName + ")";
		public override int GetHashCode() => id;
		public override bool Equals(object other) => other is Object o ? this == o : other == null && destroyed;

		static bool Dead(Object o) => ReferenceEquals(o, null) || o.destroyed;
		public static bool operator ==(Object a, Object b) => Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !Dead(o);

		/// <summary>Destroyed at the end of the current frame (or t seconds later); OnDisable/OnDestroy are sent then.</summary>
		public static void Destroy(Object obj, float t = 0f) => Engine.Destroy(obj, t);
		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets = false) => Engine.DestroyNow(obj);
		/// <summary>Keeps the object's root alive through SceneManager.LoadScene.</summary>
		public static void DontDestroyOnLoad(Object target)
		{
			var go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.persistent = true;
		}

		public static T Instantiate<T>(T original) where T : Object => (T)Engine.Clone(original, null, null, null);
		public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Engine.Clone(original, parent, null, null);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Engine.Clone(original, null, position, rotation);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object => (T)Engine.Clone(original, parent, position, rotation);

		public static T FindObjectOfType<T>() where T : Object => FindObjectOfType<T>(false);
		public static T FindObjectOfType<T>(bool includeInactive) where T : Object { foreach (var o in Engine.Find(typeof(T), includeInactive)) return (T)o; return null; }
		public static T[] FindObjectsOfType<T>() where T : Object => FindObjectsOfType<T>(false);
		public static T[] FindObjectsOfType<T>(bool includeInactive) where T : Object { var l = new List<T>(); foreach (var o in Engine.Find(typeof(T), includeInactive)) l.Add((T)o); return l.ToArray(); }
	}


	public class ScriptableObject : Object
	{
		/// <summary>Creates the asset object and sends it Awake and OnEnable, as the engine does.</summary>
		public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));
		public static ScriptableObject CreateInstance(Type type)
		{
			var so = (ScriptableObject)Activator.CreateInstance(type, true);
			so.name = "";
			Engine.Message(so, "Awake"); Engine.Message(so, "OnEnable");
			return so;
		}
	}
}
