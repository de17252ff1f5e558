// Part of the Unity engine stand-in: Resources — blank art placeholders and the plain-JSON prefab loader.
/*
 A prefab is the file Resources/<path>.prefab.json in the program's folder (src/Resources/** is copied there). Each GameObject is
 one JSON object; every key is optional:
   {
	 "name": "PopupReward",                           default: the file name (children: "GameObject")
	 "active": true, "tag": "Untagged", "layer": 0,
	 "position": [0, 0, 0], "rotation": [0, 0, 0], "scale": [1, 1, 1],      local values; rotation as Euler degrees
	 "rect": [200, 50],                               gives the object a RectTransform with this sizeDelta
	 "components": [                                  type: full name or plain name, looked up in every loaded assembly
	   { "type": "Fx_Text", "enabled": true, "fields": { "txt": "#Label:TextMeshPro", "speed": 2.5 } }
	 ],
	 "children": [ { "name": "Label", "components": [ { "type": "TMPro.TextMeshPro" } ] } ]
   }
 "fields" sets fields (public or private) or settable properties by name. Values: numbers, strings, enums by name, lists as arrays,
 vectors/quaternions/colours as [x, y, z(, w)] / [r, g, b(, a)] or {"x": …} objects, [Serializable] classes as objects.
 A field of an engine object type (GameObject, Transform, any component, Sprite, AudioClip…, or a list/array of them) takes a string:
   "#"                   the prefab's root
   "#Panel/Icon"         the descendant at that path of child names (then its GameObject, Transform or component of the field's type)
   "#Panel/Icon:Image"   the component of the named type on that descendant
   anything else         Resources.Load(that path, field type): another prefab, or a blank placeholder.
 The prefab is an asset (EngineHost.Asset): no lifecycle until Instantiate makes a live copy.
*/
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Loads engine objects by path, building GameObjects from JSON prefab files through Make, then
	/// setting their fields in a second pass once the whole tree exists, and caching each result
	/// per path and type.
	/// </summary>
	public sealed class Resources
	{
		internal static readonly Dictionary<(string, Type), Object> cache = new Dictionary<(string, Type), Object>();

		public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
		/// <summary>GameObject or component: the prefab file if it exists, else a blank asset GameObject (holding that component); art: a blank placeholder. Cached per path.</summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			var t = systemTypeInstance;
			if (t == typeof(Object) || typeof(Component).IsAssignableFrom(t))
			{
				var go = (GameObject)Load(path, typeof(GameObject));
				if (t == typeof(Object)) return go;
				// When no prefab file exists, the component is added to a blank asset object and
				// returned; Unity instead returns null for a path with no asset.
				return go.GetComponent(t) ?? (File.Exists(FileOf(path)) ? null : go.AddComponent(t));
			}
			if (cache.TryGetValue((path, t), out var o) && o != null) return o;
			string name = Path.GetFileName(path);
			// A missing prefab file gives a blank asset GameObject, and other types a fresh blank
			// instance, where Unity's Resources.Load returns null.
			if (t == typeof(GameObject)) o = File.Exists(FileOf(path)) ? Build(JObject.Parse(File.ReadAllText(FileOf(path))), name) : EngineHost.Asset(new GameObject(name));
			else if (typeof(ScriptableObject).IsAssignableFrom(t)) o = ScriptableObject.CreateInstance(t);
			else o = (Object)Activator.CreateInstance(t, true);
			o.name = name;
			return cache[(path, t)] = o;
		}
		/// <summary>
		/// The operation finishes at once and nothing is freed, since the cache keeps every loaded
		/// object; Unity unloads unreferenced assets.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { var op = new AsyncOperation(); op.Finish(); return op; }

		static string FileOf(string path) => Path.Combine(AppContext.BaseDirectory, "Resources", path + ".prefab.json");

		// ---- the prefab loader ----
		static GameObject Build(JObject j, string name)
		{
			var root = EngineHost.Asset(new GameObject(name));
			var todo = new List<(object, JObject)>();
			Make(root, j, todo);
			foreach (var (c, fields) in todo) foreach (var p in fields.Properties()) Set(c, p.Name, p.Value, root);
			return root;
		}

		static void Make(GameObject go, JObject j, List<(object, JObject)> todo)
		{
			go.objName = (string)j["name"] ?? go.objName;
			go.tag = (string)j["tag"] ?? go.tag;
			go.layer = (int?)j["layer"] ?? 0;
			if (j["rect"] != null) { if (!(go.transform is RectTransform)) go.SwapTransform(new RectTransform()); ((RectTransform)go.transform).sizeDelta = Read<Vector2>(j["rect"]); }
			var tr = go.transform;
			if (j["position"] != null) tr.localPos = Read<Vector3>(j["position"]);
			if (j["rotation"] != null) tr.localRot = Quaternion.Euler(Read<Vector3>(j["rotation"]));
			if (j["scale"] != null) tr.localScl = Read<Vector3>(j["scale"]);
			var claimed = new HashSet<Component>();
			foreach (JObject cj in j["components"] ?? new JArray())
			{
				var t = FindType((string)cj["type"]);
				var c = typeof(Transform).IsAssignableFrom(t) ? go.transform : go.components.FirstOrDefault(x => x.GetType() == t && !claimed.Contains(x)) ?? go.AddComponent(t);
				claimed.Add(c);
				if (cj["enabled"] != null) EngineHost.SetField(c, "enabled", (bool)cj["enabled"]);
				if (cj["fields"] is JObject f) todo.Add((c, f));
			}
			go.activeSelfFlag = (bool?)j["active"] ?? true;
			foreach (JObject ch in j["children"] ?? new JArray())
			{
				var cg = new GameObject("GameObject");
				cg.transform.SetParent(go.transform, false);
				Make(cg, ch, todo);
			}
		}

		static void Set(object target, string member, JToken value, GameObject root)
		{
			if (!EngineHost.Assign(target, member, t => Value(value, t, root)))
				throw new InvalidDataException("prefab " + root.objName + ": no field " + member + " on " + target.GetType().Name);
		}

		static object Value(JToken tok, Type t, GameObject root)
		{
			if (tok.Type == JTokenType.Null) return null;
			if (typeof(Object).IsAssignableFrom(t)) return Ref((string)tok, t, root);
			var e = t.IsArray ? t.GetElementType() : t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null;
			if (e != null && tok is JArray a) return EngineHost.Convert(a.Select(x => Value(x, e, root)).ToList(), t);
			if (tok is JObject o && !t.IsPrimitive && t.Assembly != typeof(Object).Assembly && Engine.Serializable(t))
			{
				var inst = t.IsValueType ? Activator.CreateInstance(t) : Activator.CreateInstance(t, true);
				foreach (var p in o.Properties()) Set(inst, p.Name, p.Value, root);
				return inst;
			}
			return tok.ToObject(t, JsonSerializer.Create(new JsonSerializerSettings { Converters = { new VectorConverter() } }));
		}

		static Object Ref(string s, Type t, GameObject root)
		{
			if (s == null) return null;
			if (!s.StartsWith("#")) return Load(s, t);
			string path = s.Substring(1), comp = null;
			int k = path.IndexOf(':');
			if (k >= 0) { comp = path.Substring(k + 1); path = path.Substring(0, k); }
			var tr = path == "" ? root.transform : root.transform.Find(path);
			if (tr == null) throw new InvalidDataException("prefab " + root.objName + ": no child " + path);
			if (comp != null) return tr.gameObject.GetComponent(FindType(comp));
			return t == typeof(GameObject) || t == typeof(Object) ? tr.gameObject : (Object)tr.gameObject.GetComponent(t);
		}

		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
		internal static Type FindType(string name)
		{
			if (types.TryGetValue(name, out var t)) return t;
			var all = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => { try { return a.GetTypes(); } catch { return new Type[0]; } }).ToList();
			t = all.FirstOrDefault(x => x.FullName == name) ?? all.FirstOrDefault(x => x.Name == name && typeof(Object).IsAssignableFrom(x)) ?? all.FirstOrDefault(x => x.Name == name);
			return types[name] = t ?? throw new InvalidDataException("prefab: unknown type " + name);
		}

		static T Read<T>(JToken tok) => (T)new VectorConverter().ReadJson(tok.CreateReader(), typeof(T), null, null);

		/// <summary>Vector2/3, Quaternion, Color from [a, b, c(, d)] or {"x": …}; a colour given as three numbers keeps alpha 1.</summary>
		sealed class VectorConverter : JsonConverter
		{
			public override bool CanConvert(Type t) => t == typeof(Vector2) || t == typeof(Vector3) || t == typeof(Quaternion) || t == typeof(Color);
			public override bool CanWrite => false;
			public override void WriteJson(JsonWriter w, object v, JsonSerializer s) => throw new NotSupportedException();
			public override object ReadJson(JsonReader r, Type t, object existing, JsonSerializer s)
			{
				var tok = JToken.Load(r);
				object box = t == typeof(Color) ? Color.white : t == typeof(Quaternion) ? Quaternion.identity : Activator.CreateInstance(t);
				var fs = Engine.Serialized(t);
				if (tok is JArray a) for (int i = 0; i < a.Count && i < fs.Length; i++) fs[i].SetValue(box, (float)a[i]);
				else foreach (var p in ((JObject)tok).Properties()) fs.First(f => f.Name == p.Name).SetValue(box, (float)p.Value);
				return box;
			}
		}
	}
}
