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
		public float fieldOfView = 60, orthographicSize = 5, nearClipPlane = 0.3f;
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
		public bool IsName(string name) => state == name;
	}

	/// <summary>No state machine: remembers the state played (GetCurrentAnimatorStateInfo(0).IsName) and every parameter; a trigger reads as a bool.</summary>
	public class Animator : Behaviour
	{
		[NonSerialized] readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		[NonSerialized] string state;

		public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity) { state = stateName; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { state = state };
		public void SetTrigger(string name) => parameters[name] = true;
		public void SetBool(string name, bool value) => parameters[name] = value;
		public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && v is bool b && b;
	}

	public enum WrapMode { Once = 1 }

	public class AnimationClip : Object
	{
		[SerializeField] float m_Length;
		public float length => m_Length;
	}

	/// <summary>Legacy animation (its clip only): a played clip counts as playing for its length; unknown names play for 0 s.</summary>
	public sealed class Animation : Behaviour
	{
		public AnimationClip clip;
		public WrapMode wrapMode;
		[NonSerialized] string playing;
		[NonSerialized] float started, length;

		public bool Play() => clip != null && Play(clip.name);
		public bool Play(string animation)
		{
			var c = clip != null && clip.name == animation ? clip : null;
			playing = animation; started = Time.time; length = c?.length ?? 0;
			return c != null;
		}
		public bool isPlaying => playing != null && Time.time < started + length;
		public void Stop() => playing = null;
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
		public bool loop;
		[NonSerialized] float started = float.NegativeInfinity;
		[NonSerialized] bool playing;
		public bool isPlaying => playing && clip != null && (loop || Time.time < started + clip.length);
		public float time => playing && clip != null ? (loop && clip.length > 0 ? (Time.time - started) % clip.length : Math.Min(Time.time - started, clip.length)) : 0;
		public void Play() { playing = true; started = Time.time; EngineHost.Log.Add("Audio: Play " + clip?.name + " on " + name); }
		public void PlayOneShot(AudioClip clip, float volumeScale = 1) => EngineHost.Log.Add("Audio: PlayOneShot " + clip?.name + " on " + name);
		public void Stop() => playing = false;
	}

	public class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1;
	}

	public class Texture : Object
	{
	}

	public sealed class Sprite : Object
	{
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
		public Material(Material source) { mainTexture = source.mainTexture; mainTextureOffset = source.mainTextureOffset; name = source.name; }
		internal Material() { }
	}

	/// <summary>material gives this renderer's own copy of sharedMaterial (made on first use, and again in an Instantiate copy), as in the engine.</summary>
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial;
		[NonSerialized] Material own;
		public Material material
		{
			get { if (own == null || sharedMaterial != own) own = sharedMaterial = sharedMaterial != null ? new Material(sharedMaterial) : new Material(); return own; }
		}
	}
	public class MeshRenderer : Renderer { }
	public class TrailRenderer : Renderer { }
}
