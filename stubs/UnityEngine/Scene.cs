// Part of the Unity engine stand-in: AsyncOperation and UnityEngine.SceneManagement (scene loads without scene files).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
		internal void Finish() { progress = 1; isDone = true; }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	/// <summary>
	/// There are no scene files: loading a scene (over a few frames) destroys every root object not kept by DontDestroyOnLoad,
	/// makes the named scene active and builds its objects again with EngineHost.SceneBuilder (what Awake destroys goes at once).
	/// </summary>
	public static class SceneManager
	{
		static Scene active = new Scene { name = "Main" };
		static readonly List<(Scene scene, AsyncOperation op)> pending = new List<(Scene, AsyncOperation)>();
		public static Scene GetActiveScene() => active;

		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			var op = new AsyncOperation();
			pending.Add((new Scene { name = sceneName }, op));
			return op;
		}

		internal static void Reset() { pending.Clear(); active = new Scene { name = "Main" }; }

		/// <summary>End of frame: loads advance their progress (0.3 a frame, up to 0.9), then run.</summary>
		internal static void Tick()
		{
			foreach (var p in pending.ToArray())
			{
				if (p.op.progress < 0.9f) { p.op.progress = Math.Min(0.9f, p.op.progress + 0.3f); continue; }
				pending.Remove(p);
				foreach (var go in Engine.objects.ToArray()) if (go.transform.parent == null && !go.persistent) Engine.DestroyNow(go);
				active = p.scene; Time.levelLoad = Time.time;
				EngineHost.SceneBuilder?.Invoke(); Engine.DestroyDue();
				p.op.Finish();
			}
		}
	}
}
