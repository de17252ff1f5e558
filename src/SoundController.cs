using System.Collections.Generic;
using System.Runtime.InteropServices;
using UnityEngine;

public class SoundController : MonoBehaviour
{
	private void Awake()
	{
		SoundController.Instance = this;
		// One switch ("isMusic", written by SettingPopup) turns music and effects on together.
		this.OnSound = this.OnMusic = PlayerPrefs.GetInt("isMusic", 0) == 1;
	}

	public void PlayBg(AudioClip clip, float volume = 1f, bool loop = true)
	{
	}

	public int PlayLoop(AudioClip clip)
	{
		return default(int);
	}

	public static int PlayLoopSound(SoundInfor clip)
	{
		return default(int);
	}

	public void StopLoop(int id)
	{
	}

	public static void StopLoopSound(int id)
	{
	}

	public static void PlayBackgroundSound(AudioClip clip, float volume = 1f, bool loop = true)
	{
	}

	/// <summary>
	/// Callers may omit infor; it then arrives as the default value of SoundInfor.
	/// </summary>
	public static void PlayBackgroundSound([Optional] SoundInfor infor, bool loop = true)
	{
	}

	public static void StopBackgroundSound()
	{
	}

	public void PlaySound(AudioClip clip, float volume = 1f)
	{
	}

	public static void PlaySoundEffect(SoundInfor infor)
	{
		if (SoundController.Instance.OnSound)
		{
			SoundController.Instance.SoundFx.PlayOneShot(infor.Clip, infor.Volume);
		}
	}

	public static void StopSoundEffect(SoundInfor infor)
	{
	}

	public static void PlaySoundEffect(AudioClip clip, float volume = 1f)
	{
	}

	public static void StopSoundEffect()
	{
	}

	public static void StopAll()
	{
	}

	/// <summary>
	/// Public static field, so any code can read or replace it.
	/// </summary>
	public static SoundController Instance;

	public bool OnSound;

	public bool OnMusic;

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
