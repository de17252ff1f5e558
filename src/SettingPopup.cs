/*
 * Settings popup for music and vibration. OnEnable reads the two flags from PlayerPrefs, treating
 * unset keys as off, and shows the matching on or off objects. The switch methods flip a flag,
 * store it and refresh the display. Awake stores this instance in Ins.
 */
using MoreMountains.NiceVibrations;
using UnityEngine;

public class SettingPopup : MonoBehaviour
{
	private void Awake()
	{
		SettingPopup.Ins = this;
	}

	private void OnEnable()
	{
		if (PlayerPrefs.GetInt("isMusic", 0) == 1)
		{
			this.isSound = true;
			// On open the music source volume follows the stored flag, while the toggle below sets
			// AudioListener.volume and, switching on, the music source volume too.
			SoundController.Instance.BackgroundSound.volume = 1f;
			this.SoundOn.SetActive(true);
			this.SoundOff.SetActive(false);
		}
		else
		{
			this.isSound = false;
			SoundController.Instance.BackgroundSound.volume = 0f;
			this.SoundOn.SetActive(false);
			this.SoundOff.SetActive(true);
		}
		if (PlayerPrefs.GetInt("isVibra", 0) == 1)
		{
			this.isVibra = true;
			this.VibraOn.SetActive(true);
			this.vibraOff.SetActive(false);
			return;
		}
		this.isVibra = false;
		this.VibraOn.SetActive(false);
		this.vibraOff.SetActive(true);
	}

	public void RefreshSound()
	{
		if (this.isSound)
		{
			this.SoundOn.SetActive(true);
			this.SoundOff.SetActive(false);
			return;
		}
		this.SoundOn.SetActive(false);
		this.SoundOff.SetActive(true);
	}

	public void RefreshVibration()
	{
		if (this.isVibra)
		{
			this.VibraOn.SetActive(true);
			this.vibraOff.SetActive(false);
			return;
		}
		this.VibraOn.SetActive(false);
		this.vibraOff.SetActive(true);
	}

	/// <summary>
	/// Turning sound off sets only the listener volume to zero; the stored flag becomes 0, so the
	/// music source is muted the next time the popup opens.
	/// </summary>
	public void SwitchStageSound()
	{
		this.isSound = !this.isSound;
		this.RefreshSound();
		if (this.isSound)
		{
			AudioListener.volume = 1f;
			SoundController.Instance.BackgroundSound.volume = 1f;
			PlayerPrefs.SetInt("isMusic", 1);
			return;
		}
		AudioListener.volume = 0f;
		PlayerPrefs.SetInt("isMusic", 0);
	}

	/// <summary>
	/// CancelInvoke drops any pending light impact, so quick repeated toggles give one pulse half a
	/// second after the last; the flag is written to both isVibra and isVibraRestart.
	/// </summary>
	public void SwitchStageVibration()
	{
		this.isVibra = !this.isVibra;
		PlayerPrefs.SetInt("isVibra", this.isVibra ? 1 : 0);
		MMVibrationManager.SetHapticsActive(this.isVibra);
		base.CancelInvoke();
		PlayerPrefs.SetInt("isVibraRestart", this.isVibra ? 1 : 0);
		this.RefreshVibration();
		base.Invoke("Vibrate_LightImpact", 0.5f);
	}

	/// <summary>
	/// Closing settings asks the rating popup to show, which it skips once the game is rated.
	/// </summary>
	public void Hide()
	{
		UIManager.Ins.rate.Show();
		base.gameObject.SetActive(false);
	}

	public void Vibrate_Trigger()
	{
		MMVibrationManager.Haptic(HapticTypes.Selection);
	}

	public void Vibrate_LightImpact()
	{
		MMVibrationManager.Haptic(HapticTypes.LightImpact);
	}

	public static SettingPopup Ins;

	public GameObject SoundOn;

	public GameObject SoundOff;

	public GameObject VibraOn;

	public GameObject vibraOff;

	public bool isSound;

	public bool isVibra;
}
