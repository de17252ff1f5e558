// Part of the Unity engine stand-in: AsyncOperation and UnityEngine.SceneManagement (scene loads without scene files).
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
		public bool allowSceneActivation { get; set; } = true;
		public event Action<AsyncOperation> completed;
		internal void Finish() { progress = 1; isDone = true; completed?.Invoke(this); }
	}
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single = 0, Additive = 1 }

	public struct Scene
	{
		public string name { get; internal set; }
		public int buildIndex { get; internal set; }
	}

	/// <summary>
	/// There are no scene files: loading a scene (at the end of the frame it is asked in, or over a few frames when async) destroys
	/// every root object not kept by DontDestroyOnLoad (Single mode), makes the named scene active and raises sceneLoaded,
	/// where the host builds the new scene's objects.
	/// </summary>
	public static class SceneManager
	{
		static Scene active = new Scene { name = "Main", buildIndex = 0 };
		static readonly List<(Scene scene, LoadSceneMode mode, AsyncOperation op)> pending = new List<(Scene, LoadSceneMode, AsyncOperation)>();
		public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
		public static Scene GetActiveScene() => active;

		public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) => Queue(new Scene { name = sceneName, buildIndex = -1 }, mode, null);
		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) => Queue(new Scene { name = sceneName, buildIndex = -1 }, mode, new AsyncOperation());

		static AsyncOperation Queue(Scene s, LoadSceneMode mode, AsyncOperation op) { pending.Add((s, mode, op)); return op; }

		internal static void Reset() { pending.Clear(); active = new Scene { name = "Main", buildIndex = 0 }; }

		/// <summary>End of frame: async loads advance their progress (0.3 a frame, holding at 0.9 until allowSceneActivation); due loads run.</summary>
		internal static void Tick()
		{
			foreach (var p in pending.ToArray())
			{
				if (p.op != null && (p.op.progress < 0.9f || !p.op.allowSceneActivation)) { p.op.progress = Math.Min(0.9f, p.op.progress + 0.3f); continue; }
				pending.Remove(p);
				if (p.mode == LoadSceneMode.Single)
					foreach (var go in Engine.objects.ToArray()) if (go.transform.parent == null && !go.persistent) Engine.DestroyNow(go);
				if (p.mode == LoadSceneMode.Single) { active = p.scene; Time.levelLoad = Time.time; }
				p.op?.Finish();
				sceneLoaded?.Invoke(p.scene, p.mode);
			}
		}
	}
}
