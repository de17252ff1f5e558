// Part of the Unity engine stand-in: the scene and player loop behind EngineHost (lifecycle messages, Instantiate's copy, Destroy).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<(Object obj, float at)> doomed = new List<(Object, float)>();
		internal sealed class Invocation { public MonoBehaviour owner; public string name; public float at; }

		// ---- messages: private/protected/virtual methods found by name, cached per type ----
		internal sealed class Msg { public MethodInfo Method; public Type Param; }
		static readonly Dictionary<(Type, string), Msg> msgs = new Dictionary<(Type, string), Msg>();
		const BindingFlags Inst = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		internal static Msg Lookup(Type type, string name)
		{
			if (msgs.TryGetValue((type, name), out var m)) return m;
			for (var t = type; t != null && m == null; t = t.BaseType)
				foreach (var mi in t.GetMethods(Inst))
					if (mi.Name == name && !mi.IsGenericMethodDefinition && mi.GetParameters().Length <= 1)
					{ m = new Msg { Method = mi, Param = mi.GetParameters().FirstOrDefault()?.ParameterType }; break; }
			return msgs[(type, name)] = m;
		}

		/// <summary>Calls the named method if the target has it (an IEnumerator result is started as a coroutine); exceptions are logged, as the engine does.</summary>
		internal static bool Message(object target, string name, object arg = null)
		{
			var m = Lookup(target.GetType(), name);
			if (m == null) return false;
			try
			{
				var r = m.Method.Invoke(target, m.Param == null ? null : new[] { arg ?? (m.Param.IsValueType ? Activator.CreateInstance(m.Param) : null) });
				// Any message that returns an IEnumerator is run as a coroutine in this stub.
				// Unity allows this for Start and some event messages but rejects it for Awake,
				// Update and the like.
				if (r is IEnumerator e && target is MonoBehaviour mb && mb.go.activeInHierarchy) mb.StartCoroutine(e);
			}
			catch (Exception ex) { Debug.LogException(ex is TargetInvocationException t && t.InnerException != null ? t.InnerException : ex); }
			return true;
		}

		static readonly Dictionary<Type, int> orders = new Dictionary<Type, int>();
		static int Order(MonoBehaviour m)
		{
			var t = m.GetType();
			if (!orders.TryGetValue(t, out int o)) orders[t] = o = t.GetCustomAttribute<DefaultExecutionOrder>(true)?.order ?? 0;
			return o;
		}
		/// <summary>Live behaviours in DefaultExecutionOrder, then creation order.</summary>
		internal static MonoBehaviour[] Sorted() => behaviours.OrderBy(Order).ToArray();

		internal static void Each(string name, object arg = null, bool startedOnly = true)
		{
			foreach (var m in Sorted())
				if (!m.destroyed && (startedOnly ? m.started && m.isActiveAndEnabled : m.awoken && m.go.activeInHierarchy)) Message(m, name, arg);
		}

		// ---- lifecycle ----
		internal static void Added(Component c)
		{
			if (!(c is MonoBehaviour mb)) return;
			behaviours.Add(mb);
			if (c.go.activeInHierarchy) Wake(mb);
		}

		static void Wake(MonoBehaviour m)
		{
			if (!m.awoken) { m.awoken = true; Message(m, "Awake"); }
			if (!m.destroyed && m.enabledFlag && !m.onEnabledSent && m.go.activeInHierarchy) { m.onEnabledSent = true; Message(m, "OnEnable"); }
		}

		static List<MonoBehaviour> Tree(GameObject root)
		{
			var l = new List<MonoBehaviour>();
			void Walk(GameObject g, bool top) { if (!top && !g.activeSelfFlag) return; foreach (var c in g.components) if (c is MonoBehaviour m) l.Add(m); foreach (var ch in g.transform.children) Walk(ch.go, false); }
			Walk(root, true);
			return l;
		}

		internal static void ActiveChanged(GameObject go, bool nowActive)
		{
			if (nowActive) { foreach (var m in Tree(go).OrderBy(Order)) if (!m.destroyed && m.go.activeInHierarchy) Wake(m); }
			else foreach (var m in Tree(go)) { Disable(m); StopAll(m); }
		}

		static void Disable(MonoBehaviour m) { if (m.onEnabledSent) { m.onEnabledSent = false; Message(m, "OnDisable"); } }

		internal static void EnabledChanged(MonoBehaviour m)
		{
			if (m.go == null || m.go.isAsset || !m.awoken || !m.go.activeInHierarchy) return;
			if (m.enabledFlag) Wake(m); else Disable(m);
		}

		internal static void StopAll(MonoBehaviour m) { foreach (var c in coroutines) if (c.owner == m) c.done = true; }

		internal static void MakeAsset(GameObject go)
		{
			go.isAsset = true; objects.Remove(go);
			foreach (var c in go.components) if (c is MonoBehaviour m) { behaviours.Remove(m); StopAll(m); }
			foreach (var ch in go.transform.children) MakeAsset(ch.go);
		}

		static void Register(GameObject go)
		{
			go.isAsset = false; objects.Add(go);
			foreach (var c in go.components) if (c is MonoBehaviour m) behaviours.Add(m);
			foreach (var ch in go.transform.children) Register(ch.go);
		}

		internal static IEnumerable<Object> Find(Type t, bool includeInactive)
		{
			foreach (var go in objects.ToArray())
			{
				if (go.destroyed || !includeInactive && !go.activeInHierarchy) continue;
				if (t.IsInstanceOfType(go)) yield return go;
				foreach (var c in go.components.ToArray()) if (t.IsInstanceOfType(c)) yield return c;
			}
		}

		// ---- Destroy ----
		internal static void Destroy(Object o, float t) { if (o != null) doomed.Add((o, Time.time + t)); }

		internal static void DestroyDue()
		{
			var due = doomed.FindAll(d => d.at <= Time.time);
			doomed.RemoveAll(d => d.at <= Time.time);
			foreach (var d in due) DestroyNow(d.obj);
		}

		internal static void DestroyNow(Object o)
		{
			if (o == null) return;
			if (o is GameObject g) { g.transform.par?.children.Remove(g.transform); Kill(g); }
			else if (o is Transform) Debug.LogError("Destroying the transform component is not permitted.");
			else if (o is Component c) { Kill(c); c.go.components.Remove(c); }
			else o.destroyed = true;
		}

		static void Kill(GameObject g)
		{
			foreach (var c in g.components.ToArray()) Kill(c);
			foreach (var ch in g.transform.children.ToArray()) Kill(ch.go);
			g.destroyed = true; objects.Remove(g);
		}

		static void Kill(Component c)
		{
			if (c is MonoBehaviour m)
			{
				Disable(m);
				if (m.awoken) Message(m, "OnDestroy");
				StopAll(m); m.CancelInvoke(); behaviours.Remove(m);
			}
			c.destroyed = true;
		}

		internal static void Clear()
		{
			foreach (var g in objects) { g.destroyed = true; foreach (var c in g.components) c.destroyed = true; }
			objects.Clear(); behaviours.Clear(); coroutines.Clear(); invokes.Clear(); doomed.Clear();
		}

		// ---- frame phases ----
		internal static void StartPending()
		{
			for (int pass = 0; pass < 10; pass++)
			{
				bool any = false;
				foreach (var m in Sorted())
					if (!m.started && !m.destroyed && m.awoken && m.isActiveAndEnabled) { m.started = true; any = true; Message(m, "Start"); }
				if (!any) break;
			}
		}

		/// <summary>Resumes the coroutines waiting for this phase (0 after Update, 1 after a fixed step, 2 at the end of the frame).</summary>
		internal static void Resume(int phase)
		{
			foreach (var c in coroutines.ToArray())
				if (c.owner.destroyed) c.done = true; else if (c.Ready(phase)) c.Step();
			if (phase == 2) coroutines.RemoveAll(c => c.done);
		}

		internal static void RunInvokes()
		{
			foreach (var i in invokes.OrderBy(i => i.at).ToArray())
			{
				if (!invokes.Contains(i) || i.at > Time.time) continue;
				invokes.Remove(i);
				Message(i.owner, i.name);
			}
		}

		internal static void PhysicsStep(float dt)
		{
			foreach (var go in objects.ToArray())
				if (go.activeInHierarchy) foreach (var c in go.components.ToArray()) if (c is Rigidbody rb) rb.Step(dt);
		}

		// ---- Instantiate: copy of a hierarchy, its components and their serialized fields ----
		/// <summary>pos/rot, when given, place the copy in world space (and it keeps its world scale under parent).</summary>
		internal static Object Clone(Object original, Transform parent, Vector3? pos, Quaternion? rot)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var src = original as GameObject ?? (original as Component)?.go;
			if (src == null)
			{
				var copy = (Object)New(original.GetType());
				map[original] = copy; CopyFields(original, copy, map, 0);
				copy.objName = original.objName + "(Clone)";
				return copy;
			}
			var root = CopyTree(src, map);
			foreach (var kv in map.ToArray()) if (kv.Key is Component) CopyFields(kv.Key, kv.Value, map, 0);
			root.objName = src.objName + "(Clone)";
			Transform rt = root.transform, st = src.transform;
			if (parent == null) { rt.localPos = st.position; rt.localRot = st.rotation; }
			else
			{
				rt.par = parent; parent.children.Add(rt);
				if (pos.HasValue) { var ps = parent.lossyScale; rt.localScl = new Vector3(st.lossyScale.x / ps.x, st.lossyScale.y / ps.y, st.lossyScale.z / ps.z); }
			}
			if (pos.HasValue) { rt.position = pos.Value; rt.rotation = rot.Value; }
			if (parent == null || !parent.go.isAsset)
			{
				Register(root);
				if (root.activeInHierarchy) ActiveChanged(root, true);
			}
			return (Object)map[original];
		}

		static GameObject CopyTree(GameObject s, Dictionary<object, object> map)
		{
			var g = new GameObject(s.objName, false) { tag = s.tag, layer = s.layer };
			g.activeSelfFlag = s.activeSelfFlag;
			if (s.transform is RectTransform) g.SwapTransform(new RectTransform());
			map[s] = g; map[s.transform] = g.transform;
			foreach (var c in s.components) if (!(c is Transform)) { var n = (Component)New(c.GetType()); g.Attach(n); map[c] = n; }
			foreach (var ch in s.transform.children)
			{
				var cg = CopyTree(ch.go, map);
				cg.transform.par = g.transform; g.transform.children.Add(cg.transform);
			}
			return g;
		}

		static object New(Type t) => t.IsValueType || t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
			? Activator.CreateInstance(t, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);

		static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();
		/// <summary>
		/// The fields Instantiate copies, as the engine serializes them: in the game's types the public or [SerializeField] fields
		/// (not static, readonly, const or [NonSerialized]) of a serializable type; in the stand-in's own types every field not marked [NonSerialized].
		/// </summary>
		internal static FieldInfo[] Serialized(Type type)
		{
			if (fieldCache.TryGetValue(type, out var fs)) return fs;
			var l = new List<FieldInfo>();
			for (var t = type; t != null && t != typeof(object); t = t.BaseType)
				foreach (var f in t.GetFields(Inst))
				{
					if (f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
					if (t.Assembly == typeof(Object).Assembly ? !f.IsInitOnly : !f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && Serializable(f.FieldType)) l.Add(f);
				}
			return fieldCache[type] = l.ToArray();
		}

		internal static bool Serializable(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return t.GetArrayRank() == 1 && !t.GetElementType().IsArray && Serializable(t.GetElementType());
			// A list of lists passes this check in this stub, though Unity does not serialize
			// nested containers.
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
			if (t.IsAbstract || t.IsInterface || typeof(Delegate).IsAssignableFrom(t) || (t.Namespace ?? "").StartsWith("System")) return false;
			return t.IsDefined(typeof(SerializableAttribute), false);
		}

		/// <summary>A new component of the game's own types gets its serialized lists and [Serializable] classes made, as the engine does.</summary>
		internal static void Defaults(Component c)
		{
			if (c.GetType().Assembly == typeof(Object).Assembly) return;
			foreach (var f in Serialized(c.GetType())) if (f.GetValue(c) == null) f.SetValue(c, CopyValue(null, f.FieldType, null, 0));
		}

		static void CopyFields(object from, object to, Dictionary<object, object> map, int depth)
		{
			foreach (var f in Serialized(from.GetType())) f.SetValue(to, CopyValue(f.GetValue(from), f.FieldType, map, depth));
		}

		static object CopyValue(object v, Type declared, Dictionary<object, object> map, int depth)
		{
			if (v == null)
			{
				// Serialized lists, arrays and [Serializable] classes are never null after the engine deserializes them.
				if (depth > 6 || declared.IsInterface || typeof(Object).IsAssignableFrom(declared) || !Serializable(declared) || declared == typeof(string)) return null;
				return declared.IsArray ? Array.CreateInstance(declared.GetElementType(), 0) : New(declared);
			}
			if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
			var t = v.GetType();
			if (t.IsPrimitive || t.IsEnum || v is string || depth > 6 || t.IsValueType && t.Assembly == typeof(Object).Assembly) return v;
			if (v is Array a)
			{
				var e = t.GetElementType(); var na = Array.CreateInstance(e, a.Length);
				for (int i = 0; i < a.Length; i++) na.SetValue(CopyValue(a.GetValue(i), e, map, depth + 1), i);
				return na;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				var e = t.GetGenericArguments()[0]; var nl = (IList)Activator.CreateInstance(t);
				foreach (var x in (IList)v) nl.Add(CopyValue(x, e, map, depth + 1));
				return nl;
			}
			if (!Serializable(t)) return v;
			var n = t.IsValueType ? v : New(t);
			CopyFields(v, n, map, depth + 1);
			return n;
		}
	}
}
