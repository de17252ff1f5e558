using System.Collections.Generic;
using System.Runtime.InteropServices;
using MoreMountains.NiceVibrations;
using UnityEngine;

public class SoundController : MonoBehaviour
{
	private void Awake()
	{
		SoundController.Instance = this;
		// The saved settings come back at start: the listener as SettingPopup's sound switch sets it, and haptics.
		AudioListener.volume = this.OnSound ? 1f : 0f;
		MMVibrationManager.SetHapticsActive(PlayerPrefs.GetInt("isVibra", 0) == 1);
	}

	/// <summary>
	/// The music starts with the game, on the music source's clip.
	/// </summary>
	private void Start()
	{
		this.PlayBg(this.BackgroundSound.clip);
	}

	/// <summary>
	/// The music plays while sound is off too: the sound setting mutes and unmutes it (the listener and the source volume).
	/// </summary>
	public void PlayBg(AudioClip clip, float volume = 1f, bool loop = true)
	{
		SoundController.CurrentBgClip = clip;
		this.BackgroundSound.clip = clip;
		this.BackgroundSound.volume = volume;
		this.BackgroundSound.loop = loop;
		this.BackgroundSound.Play();
	}

	/// <summary>
	/// Plays clip in a loop on a free LoopSound source (one without a clip) and returns its id for StopLoop.
	/// </summary>
	public int PlayLoop(AudioClip clip)
	{
		AudioSource source = this.LoopSound.Find(x => x.clip == null);
		if (source == null)
		{
			source = base.gameObject.AddComponent<AudioSource>();
			this.LoopSound.Add(source);
		}
		source.clip = clip;
		source.volume = 1f;
		source.loop = true;
		if (this.OnSound)
		{
			source.Play();
		}
		return this.LoopSound.IndexOf(source);
	}

	public static int PlayLoopSound(SoundInfor clip)
	{
		int id = SoundController.Instance.PlayLoop(clip.Clip);
		SoundController.Instance.LoopSound[id].volume = clip.Volume;
		return id;
	}

	public void StopLoop(int id)
	{
		this.LoopSound[id].Stop();
		this.LoopSound[id].clip = null;
	}

	public static void StopLoopSound(int id)
	{
		SoundController.Instance.StopLoop(id);
	}

	public static void PlayBackgroundSound(AudioClip clip, float volume = 1f, bool loop = true)
	{
		SoundController.Instance.PlayBg(clip, volume, loop);
	}

	/// <summary>
	/// Callers may omit infor; it then arrives as the default value of SoundInfor.
	/// </summary>
	public static void PlayBackgroundSound([Optional] SoundInfor infor, bool loop = true)
	{
		// Without infor the current background clip plays again.
		SoundController.Instance.PlayBg(infor != null ? infor.Clip : SoundController.CurrentBgClip, infor != null ? infor.Volume : 1f, loop);
	}

	public static void StopBackgroundSound()
	{
		SoundController.Instance.BackgroundSound.Stop();
	}

	public void PlaySound(AudioClip clip, float volume = 1f)
	{
		if (this.OnSound)
		{
			this.SoundFx.PlayOneShot(clip, volume);
		}
	}

	public static void PlaySoundEffect(SoundInfor infor)
	{
		SoundController.Instance.PlaySound(infor.Clip, infor.Volume);
	}

	/// <summary>
	/// Effects are one-shots on SoundFx, which stop together.
	/// </summary>
	public static void StopSoundEffect(SoundInfor infor)
	{
		SoundController.StopSoundEffect();
	}

	public static void PlaySoundEffect(AudioClip clip, float volume = 1f)
	{
		SoundController.Instance.PlaySound(clip, volume);
	}

	public static void StopSoundEffect()
	{
		SoundController.Instance.SoundFx.Stop();
	}

	public static void StopAll()
	{
		SoundController.StopBackgroundSound();
		SoundController.StopSoundEffect();
		for (int i = 0; i < SoundController.Instance.LoopSound.Count; i++)
		{
			SoundController.Instance.StopLoop(i);
		}
	}

	/// <summary>
	/// Public static field, so any code can read or replace it.
	/// </summary>
	public static SoundController Instance;

	/// <summary>
	/// Sound and music are one saved switch, SettingPopup's PlayerPrefs "isMusic" (off when none is stored).
	/// </summary>
	public bool OnSound { get => PlayerPrefs.GetInt("isMusic", 0) == 1; set => PlayerPrefs.SetInt("isMusic", value ? 1 : 0); }

	public bool OnMusic { get => this.OnSound; set => this.OnSound = value; }

	public AudioSource BackgroundSound;

	public AudioSource SoundFx;

	/// <summary>
	/// HideInInspector only hides these lists; being public, Unity still serializes them.
	/// </summary>
	[HideInInspector]
	public List<AudioSource> LoopSound;

	[HideInInspector]
	public List<AudioSource> Pools;

	[HideInInspector]
	public List<AudioSource> Spawns;

	/// <summary>
	/// Static, so it is shared by every instance and never serialized by Unity.
	/// </summary>
	public static AudioClip CurrentBgClip;

	public SoundInfor UI_Click;

	public SoundInfor Game_Win;

	public SoundInfor Game_Lose;

	public SoundInfor Game_Yay;

	public SoundInfor Hit_Coin;

	public SoundInfor CanGat;

	public SoundInfor Fx_Fireworks;

	public SoundInfor Fx_Brick;

	public SoundInfor Get_Hammer_Start;

	public SoundInfor Get_Hammer_Finish;

	public SoundInfor Get_Hammer_Run;

	public SoundInfor Lego_Shoot;

	public SoundInfor Boss_Stone;

	public SoundInfor Boss_Jump;

	public SoundInfor NhoCuCarrot;

	public SoundInfor UI_Error;

	public SoundInfor Fx_Boom;

	public SoundInfor Open_Chest;
}
