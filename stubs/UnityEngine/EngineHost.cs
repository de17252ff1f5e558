// Part of the Unity engine stand-in: EngineHost, what the Unity player itself does (frames, pause/quit, input, inspector, physics messages).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Drives the stand-in engine. Objects are built as in a scene: make a GameObject inactive (or an Asset), add components,
	/// set their inspector fields with SetField, then activate it (Awake/OnEnable run then) and call Frame/Run.
	/// </summary>
	public static class EngineHost
	{
		/// <summary>Every Debug line since the last Reset, with Application.OpenURL and the "Audio: …" lines of AudioSource.</summary>
		public static readonly List<string> Log = new List<string>();
		/// <summary>Raised once per frame after Update and the coroutines, with the frame's unscaled step (tween libraries tick here).</summary>
		public static event Action<float> OnFrame;
		/// <summary>Raised at the end of Reset (stand-ins clear their own state there).</summary>
		public static event Action OnReset;
		/// <summary>Builds the scene's objects when a scene loads, as its scene file would (the start scene sets it; Reset clears it).</summary>
		public static Action SceneBuilder;

		/// <summary>A fresh start: every object gone, time 0, input cleared, persistentDataPath = dataPath (default ./persistent), PlayerPrefs re-read.</summary>
		public static void Reset(string dataPath = null)
		{
			Engine.Clear();
			Time.Reset(); Input.Reset(); Log.Clear();
			Resources.cache.Clear();
			UnityEngine.EventSystems.EventSystem.current = null;
			UnityEngine.SceneManagement.SceneManager.Reset(); SceneBuilder = null;
			AudioListener.volume = 1;
			Physics.gravity = new Vector3(0, -9.81f, 0);
			dataPath = Path.GetFullPath(dataPath ?? Path.Combine(Directory.GetCurrentDirectory(), "persistent"));
			Directory.CreateDirectory(dataPath);
			Application.persistentDataPath = dataPath;
			PlayerPrefs.Load();
			OnReset?.Invoke();
		}

		/// <summary>
		/// One frame: time advances; Start for behaviours not started; FixedUpdate + physics + WaitForFixedUpdate per fixed step due;
		/// Update; coroutines; Invoke due; OnFrame; LateUpdate; WaitForEndOfFrame; Destroy due; scene load due.
		/// </summary>
		public static void Frame(float deltaTime = 1f / 60f)
		{
			Time.Advance(deltaTime);
			Input.BeginFrame();
			Engine.StartPending();
			while (Time.fixedNow + Time.fixedDeltaTime <= Time.time + 1e-5f)
			{
				Time.fixedNow += Time.fixedDeltaTime; Time.inFixed = true;
				try { Engine.Each("FixedUpdate"); Engine.PhysicsStep(Time.fixedDeltaTime); Engine.Resume(1); }
				finally { Time.inFixed = false; }
			}
			Engine.Each("Update");
			Engine.Resume(0);
			Engine.RunInvokes();
			OnFrame?.Invoke(deltaTime);
			Engine.Each("LateUpdate");
			Engine.Resume(2);
			Engine.DestroyDue();
			UnityEngine.SceneManagement.SceneManager.Tick();
		}

		/// <summary>Frames until the given seconds of unscaled time have passed.</summary>
		public static void Run(float seconds, float deltaTime = 1f / 60f)
		{
			for (float end = Time.unscaledTime + seconds - deltaTime * 0.5f; Time.unscaledTime < end;) Frame(deltaTime);
		}

		/// <summary>OnApplicationPause(paused) to every live behaviour on an active object.</summary>
		public static void Pause(bool paused) => Engine.Each("OnApplicationPause", paused, false);

		/// <summary>OnApplicationQuit to every live behaviour on an active object, then PlayerPrefs saved.</summary>
		public static void Quit() { Engine.Each("OnApplicationQuit", null, false); PlayerPrefs.Save(); }

		/// <summary>
		/// Marks go and its children as a prefab asset: no lifecycle, not found by Find/FindObjectOfType; components added to it
		/// (or objects parented under it) later get no Awake either. Instantiate of an asset makes live copies.
		/// </summary>
		public static GameObject Asset(GameObject go) { Engine.MakeAsset(go); return go; }

		/// <summary>The inspector: sets a public or private field (or a settable property) by name, converting numbers, enums and lists.</summary>
		public static void SetField(object target, string field, object value)
		{
			if (!Assign(target, field, t => Convert(value, t))) throw new MissingFieldException(target.GetType().Name, field);
		}

		/// <summary>Sets the field (any access) or settable property named member, on target's type or a base, to value(its type); whether there was one.</summary>
		internal static bool Assign(object target, string member, Func<Type, object> value)
		{
			const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (var t = target.GetType(); t != null; t = t.BaseType)
			{
				var f = t.GetField(member, all);
				if (f != null) { f.SetValue(target, value(f.FieldType)); return true; }
				var p = t.GetProperty(member, all);
				if (p != null && p.CanWrite) { p.SetValue(target, value(p.PropertyType)); return true; }
			}
			return false;
		}

		internal static object Convert(object value, Type type)
		{
			if (value == null || type.IsInstanceOfType(value)) return value;
			if (value is IEnumerable seq && !(value is string) && (type.IsArray || typeof(IList).IsAssignableFrom(type)))
			{
				var e = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
				var l = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(e));
				foreach (var x in seq) l.Add(Convert(x, e));
				if (!type.IsArray) return l;
				var a = Array.CreateInstance(e, l.Count); l.CopyTo(a, 0); return a;
			}
			if (type.IsEnum) return value is string s ? Enum.Parse(type, s) : Enum.ToObject(type, value);
			return System.Convert.ChangeType(value, type);
		}

		/// <summary>Pointer input for the following frames: GetMouseButtonDown is true in the first frame pressed, GetMouseButtonUp in the first frame after release.</summary>
		public static void Mouse(Vector3 screenPosition, bool pressed) { Input.pos = screenPosition; Input.held = pressed; }

		/// <summary>OnTriggerEnter(other) (or OnTriggerExit) to the behaviours of an active target.</summary>
		public static void Trigger(GameObject target, Collider other, bool enter = true) { if (target != null) target.Send(enter ? "OnTriggerEnter" : "OnTriggerExit", other); }

		/// <summary>OnCollisionEnter(Collision with other) to the behaviours of an active target.</summary>
		public static void Collide(GameObject target, Collider other) { if (target != null) target.Send("OnCollisionEnter", new Collision(other)); }
	}
}
