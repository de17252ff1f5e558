// Part of the Unity engine stand-in: Camera, Animator, Animation, audio, renderers, materials, textures and sprites (state kept, nothing drawn or heard).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Pinhole (or orthographic) mapping: screen (0,0)-(Screen.width, Screen.height) spans the view at distance z in front of the camera,
	/// half height tan(fieldOfView/2)·z (orthographic: orthographicSize), half width that × aspect; screen z = distance along forward.
	/// </summary>
	public class Camera : Behaviour
	{
		public float fieldOfView = 60, orthographicSize = 5, nearClipPlane = 0.3f, farClipPlane = 1000;
		public bool orthographic;
		public float aspect => (float)Screen.width / Screen.height;

		/// <summary>The first enabled camera tagged MainCamera on an active object, else the first enabled camera.</summary>
		public static Camera main
		{
			get
			{
				Camera first = null;
				foreach (Camera c in Engine.Find(typeof(Camera), false)) if (c.enabled) { if (c.CompareTag("MainCamera")) return c; first ??= c; }
				return first;
			}
		}

		float HalfHeight(float z) => orthographic ? orthographicSize : (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2) * z;
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float h = HalfHeight(p.z);
			var local = new Vector3((p.x / Screen.width * 2 - 1) * h * aspect, (p.y / Screen.height * 2 - 1) * h, p.z);
			return transform.position + transform.rotation * local;
		}
		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			var l = Quaternion.Inverse(transform.rotation) * (w - transform.position);
			float h = HalfHeight(l.z);
			return new Vector3((l.x / (h * aspect) + 1) / 2 * Screen.width, (l.y / h + 1) / 2 * Screen.height, l.z);
		}
		public Ray ScreenPointToRay(Vector3 p)
		{
			var o = ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane));
			return new Ray(o, orthographic ? transform.forward : o - transform.position);
		}
	}

	public struct AnimatorStateInfo
	{
		internal string state;
		public float normalizedTime { get; internal set; }
		public float length => 1;
		public bool IsName(string name) => state == name;
	}


	/// <summary>No state machine: remembers the state played (GetCurrentAnimatorStateInfo(0).IsName) and every parameter; a trigger reads as a bool until reset.</summary>
	public class Animator : Behaviour
	{
		public float speed = 1;
		[NonSerialized] readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		[NonSerialized] string state;
		[NonSerialized] float stateStart;

		public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity) { state = stateName; stateStart = Time.time; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { state = state, normalizedTime = (Time.time - stateStart) * speed };
		public void SetTrigger(string name) => parameters[name] = true;
		public void ResetTrigger(string name) => parameters[name] = false;
		public void SetBool(string name, bool value) => parameters[name] = value;
		public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && v is bool b && b;
		public void SetInteger(string name, int value) => parameters[name] = value;
		public int GetInteger(string name) => parameters.TryGetValue(name, out var v) && v is int i ? i : 0;
	}

	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public class AnimationClip : Object
	{
		[SerializeField] float m_Length;
		public float length => m_Length;
		public WrapMode wrapMode { get; set; }
	}

	/// <summary>Legacy animation: a played clip counts as playing for its length (looping ones until Stop); unknown names play for 0 s.</summary>
	public sealed class Animation : Behaviour
	{
		public AnimationClip clip;
		public WrapMode wrapMode;
		public bool playAutomatically = true;
		List<AnimationClip> clips = new List<AnimationClip>();
		[NonSerialized] string playing;
		[NonSerialized] float started, length;
		[NonSerialized] bool loop;

		public AnimationClip GetClip(string name) => clip != null && clip.name == name ? clip : clips.Find(c => c != null && c.name == name);
		public void AddClip(AnimationClip c, string newName) { c.name = newName; clips.Add(c); }
		public bool Play() => clip != null && Play(clip.name);
		public bool Play(string animation)
		{
			var c = GetClip(animation);
			playing = animation; started = Time.time; length = c?.length ?? 0;
			var wm = c != null && c.wrapMode != WrapMode.Default ? c.wrapMode : wrapMode;
			loop = wm == WrapMode.Loop || wm == WrapMode.PingPong || wm == WrapMode.ClampForever;
			return c != null;
		}
		public bool isPlaying => playing != null && (loop || Time.time < started + length);
		public bool IsPlaying(string name) => isPlaying && playing == name;
		public void Stop() => playing = null;
		public void Stop(string name) { if (playing == name) playing = null; }
	}

	public class AudioClip : Object
	{
		[SerializeField] float m_Length;
		public float length => m_Length;
	}

	/// <summary>Nothing is heard: Play/PlayOneShot are written to EngineHost.Log ("Audio: …", not printed); a clip plays for its length, or until Stop when looping.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop, mute, playOnAwake = true;
		[NonSerialized] float started = float.NegativeInfinity;
		[NonSerialized] bool playing, paused;
		public bool isPlaying => playing && !paused && clip != null && (loop || Time.time < started + clip.length);
		public float time { get => playing && clip != null ? (loop && clip.length > 0 ? (Time.time - started) % clip.length : Math.Min(Time.time - started, clip.length)) : 0; set => started = Time.time - value; }
		public void Play() { playing = true; paused = false; started = Time.time; EngineHost.Log.Add("Audio: Play " + clip?.name + " on " + name); }
		public void PlayOneShot(AudioClip clip, float volumeScale = 1) => EngineHost.Log.Add("Audio: PlayOneShot " + clip?.name + " on " + name);
		public void Stop() => playing = false;
		public void Pause() => paused = true;
		public void UnPause() => paused = false;
	}

	public class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1;
		public static bool pause { get; set; }
	}

	public class Texture : Object
	{
		public virtual int width { get; set; } = 1;
		public virtual int height { get; set; } = 1;
	}
	public class Texture2D : Texture
	{
		Texture2D() { }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public sealed class Sprite : Object
	{
		[SerializeField] Texture2D m_Texture;
		public Texture2D texture => m_Texture ??= new Texture2D(1, 1) { name = name };
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
		[NonSerialized] Dictionary<string, object> props = new Dictionary<string, object>();
		public Material(Material source) { color = source.color; mainTexture = source.mainTexture; mainTextureOffset = source.mainTextureOffset; props = new Dictionary<string, object>(source.props); name = source.name; }
		internal Material() { }
		public void SetTexture(string name, Texture value) { if (name == "_MainTex") mainTexture = value; else props[name] = value; }
		public Texture GetTexture(string name) => name == "_MainTex" ? mainTexture : props.TryGetValue(name, out var v) ? v as Texture : null;
		public void SetFloat(string name, float value) => props[name] = value;
		public float GetFloat(string name) => props.TryGetValue(name, out var v) && v is float f ? f : 0;
	}

	/// <summary>material gives this renderer's own copy of sharedMaterial (made on first use), as in the engine.</summary>
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial;
		[NonSerialized] Material own;
		public Material material
		{
			get { if (own == null || sharedMaterial != own) own = sharedMaterial = sharedMaterial != null ? new Material(sharedMaterial) : new Material(); return own; }
			set => own = sharedMaterial = value;
		}
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }
	public class TrailRenderer : Renderer { }
}
