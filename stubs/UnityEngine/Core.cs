// Part of the Unity engine stand-in: Time, Input, Application, Screen, QualitySettings, Debug, PlayerPrefs, JsonUtility and the script attributes.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
	/// <summary>Clock advanced by EngineHost.Frame; inside FixedUpdate, time/deltaTime are the fixed-step values.</summary>
	public class Time
	{
		internal static float now, delta, unscaledNow, fixedNow, levelLoad;
		internal static int frames;
		internal static bool inFixed;
		public static float time => inFixed ? fixedNow : now;
		public static float deltaTime => inFixed ? fixedDeltaTime : delta;
		public static float unscaledTime => unscaledNow;
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float timeScale { get; set; } = 1f;
		public static float timeSinceLevelLoad => now - levelLoad;
		public static int frameCount => frames;
		internal static void Reset() { now = delta = unscaledNow = fixedNow = levelLoad = 0; frames = 0; inFixed = false; timeScale = 1; fixedDeltaTime = 0.02f; }
		internal static void Advance(float dt) { frames++; unscaledNow += dt; delta = dt * timeScale; now += delta; }
	}

	/// <summary>
	/// Touch carries no data in this stub, unlike Unity's, which has a finger id, a position and a
	/// phase.
	/// </summary>
	public struct Touch
	{
	}

	/// <summary>Pointer state set by EngineHost.Mouse.</summary>
	public class Input
	{
		internal static Vector3 pos;
		internal static bool held, wasHeld, down, up;
		public static Vector3 mousePosition => pos;
		/// <summary>
		/// Only button 0 ever reads as pressed in this stub; Unity also reports the right and
		/// middle buttons.
		/// </summary>
		public static bool GetMouseButton(int button) => button == 0 && held;
		public static bool GetMouseButtonDown(int button) => button == 0 && down;
		public static bool GetMouseButtonUp(int button) => button == 0 && up;
		internal static void BeginFrame() { down = held && !wasHeld; up = !held && wasHeld; wasHeld = held; }
		internal static void Reset() { pos = Vector3.zero; held = wasHeld = down = up = false; }
	}

	public enum NetworkReachability { NotReachable = 0, ReachableViaLocalAreaNetwork = 2 }

	public class Application
	{
		/// <summary>Set by EngineHost.Reset (default: the "persistent" folder under the working directory).</summary>
		public static string persistentDataPath { get => path ??= Path.GetFullPath(Directory.CreateDirectory("persistent").FullName); internal set => path = value; }
		static string path;
		public static string identifier => "com.example.game";
		public static int targetFrameRate { get; set; } = -1;
		/// <summary>
		/// Always reports a local network in this stub, whereas Unity gives the device's real
		/// connection state.
		/// </summary>
		public static NetworkReachability internetReachability => NetworkReachability.ReachableViaLocalAreaNetwork;
		/// <summary>No browser: the URL is written to the log (EngineHost.Log).</summary>
		public static void OpenURL(string url) => Debug.Log("Application.OpenURL: " + url);
	}

	public sealed class Screen
	{
		/// <summary>
		/// Fixed at 1080 by 1920 in this stub; Unity gives the size of the actual window or
		/// display.
		/// </summary>
		public static int width => 1080;
		public static int height => 1920;
	}

	public sealed class QualitySettings { public static int vSyncCount { get; set; } = 1; }

	/// <summary>Prints to the console and keeps every line in EngineHost.Log ("Error: …", "Exception: …").</summary>
	public class Debug
	{
		internal static void Write(string line) { EngineHost.Log.Add(line); Console.WriteLine(line); }
		public static void Log(object message) => Write(message?.ToString() ?? "Null");
		public static void LogError(object message) => Write("Error: " + message);
		public static void LogException(Exception exception) => Write("Exception: " + exception);
	}

	/// <summary>Keys kept in Application.persistentDataPath/PlayerPrefs.json, written on every change and re-read by EngineHost.Reset.</summary>
	public class PlayerPrefs
	{
		static readonly Dictionary<string, object> store = new Dictionary<string, object>();
		static string loadedFrom;
		static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
		static Dictionary<string, object> data { get { if (loadedFrom != Application.persistentDataPath) Load(); return store; } }

		internal static void Load()
		{
			store.Clear(); loadedFrom = Application.persistentDataPath;
			if (!File.Exists(FilePath)) return;
			foreach (var p in JObject.Parse(File.ReadAllText(FilePath)).Properties())
				store[p.Name] = p.Value.Type == JTokenType.Integer ? (object)(int)p.Value : (string)p.Value;
		}
		public static void Save() { Directory.CreateDirectory(Application.persistentDataPath); File.WriteAllText(FilePath, JsonConvert.SerializeObject(data, Formatting.Indented)); }

		/// <summary>
		/// Each set writes the file at once in this stub; Unity keeps changes in memory until Save
		/// is called or the application quits.
		/// </summary>
		public static void SetInt(string key, int value) { data[key] = value; Save(); }
		public static void SetString(string key, string value) { data[key] = value; Save(); }
		public static int GetInt(string key, int defaultValue = 0) => data.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
		public static string GetString(string key, string defaultValue = "") => data.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
		public static void DeleteKey(string key) { data.Remove(key); Save(); }
	}

	/// <summary>Unity's JSON rules through Newtonsoft: public and [SerializeField] fields of serializable types, no properties, no engine objects.</summary>
	public static class JsonUtility
	{
		sealed class Fields : DefaultContractResolver
		{
			protected override List<System.Reflection.MemberInfo> GetSerializableMembers(Type t) => new List<System.Reflection.MemberInfo>(Array.FindAll(Engine.Serialized(t),
				f => !typeof(Object).IsAssignableFrom(f.FieldType) && !(typeof(Object).IsAssignableFrom(f.DeclaringType) && f.DeclaringType.Assembly == typeof(Object).Assembly)));
			protected override JsonProperty CreateProperty(System.Reflection.MemberInfo m, MemberSerialization ms) { var p = base.CreateProperty(m, ms); p.Ignored = false; p.Readable = p.Writable = true; return p; }
		}
		static readonly JsonSerializerSettings settings = new JsonSerializerSettings { ContractResolver = new Fields(), ObjectCreationHandling = ObjectCreationHandling.Replace };
		public static string ToJson(object obj) => obj == null ? "" : JsonConvert.SerializeObject(obj, settings);
		public static void FromJsonOverwrite(string json, object objectToOverwrite) => JsonConvert.PopulateObject(json, objectToOverwrite, settings);
	}

	// ---- script attributes (read by the inspector in the engine; here only RequireComponent and DefaultExecutionOrder act) ----
	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)] public abstract class PropertyAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = true)] public class HeaderAttribute : PropertyAttribute { public HeaderAttribute(string header) { } }
	public sealed class RangeAttribute : PropertyAttribute { public RangeAttribute(float min, float max) { } }
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)] public sealed class ContextMenu : Attribute { public ContextMenu(string itemName) { } }
	[AttributeUsage(AttributeTargets.Class)] public sealed class CreateAssetMenuAttribute : Attribute { public string menuName { get; set; } }
	[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class DefaultExecutionOrder : Attribute { public int order { get; } public DefaultExecutionOrder(int order) { this.order = order; } }
	/// <summary>AddComponent adds the required components first (a RectTransform replaces the Transform).</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}
}
