/*
 * Checks what survives between runs. Restart quits and starts again, while
 * EngineHost.Reset(dataPath) drops the app with no quit, so only what was already written comes
 * back. The same runs cover the default save, the rules for owned weapons and skins, and the
 * separate Lego save. They also cover the sound and vibration switches stored in PlayerPrefs, and
 * the rate popup.
 */
using System.Collections.Generic;
using DisneyMobile.CoreUnitySDK;
using MoreMountains.NiceVibrations;
using UnityEngine;
using Xunit;

public class SaveTests : GameTest
{
	static DataManager Data => DataManager.Instance;

	[Fact]
	public void QuitAndSecondStartKeepTheProgress()
	{
		Start();
		PlayerData player = Data.playerData;
		// A fresh save holds level 0, 1000 gold and exactly one start weapon, skin, dance and
		// completed build.
		Assert.Equal(0, player.level);
		Assert.Equal(1000, player.gold);
		Assert.Equal(Weapon_Type.Start, Assert.Single(player.weapons).weaponType);
		Assert.Equal(Skin_Type.skin1, Assert.Single(player.skins).skinType);
		Assert.Equal(Dance_Type.Idle, Assert.Single(player.dances).danceType);
		Assert.Equal(ID.Animal_Chicken, player.BuildComplete_Get().id);
		player.level = 4;
		player.gold = 1500;
		Data.Game_Add_Skin(Data.skins[3]);
		// The skin is added before it is worn, so wearing marks an owned record.
		Data.Wear_Skin(Data.skins[3]);
		Data.Game_Add_Weapon(Data.weapons[2]);
		Data.Game_Add_Dance(Data.dances[1]);

		Restart();

		NoException();
		player = Data.playerData;
		Assert.Equal(4, player.level);
		Assert.Equal(1500, player.gold);
		Assert.True(player.skins.Find(x => x.skinType == Data.skins[3].skinType).isWearing);
		Assert.Equal(2, player.weapons.Count);
		// Each list grew from one to two with the added weapon and dance.
		Assert.Equal(2, player.dances.Count);
	}

	[Fact]
	public void ProgressSavedBeforeTheAppIsKilledComesBack()
	{
		Start();
		// Restart first so the Lego save holds an older gold from that quit.
		Restart();
		// A Lego win, saved after its panel; then the app is killed (no pause, no quit).
		UIControl.Instance.Game_Complete();
		// 2.1 s lets the win panel pass and the save after it be written.
		EngineHost.Run(2.1f);
		EngineHost.Reset(dataPath);
		Start();
		// The gold is PlayerData's alone: LegoData's copy from the last quit does not come back over it.
		Assert.Equal(1150, Data.playerData.gold);

		// A win, then the app goes to the background and is killed there: the pause saved it.
		UIControl.Instance.Game_Complete();
		// No time passes after this win, so only the pause can have written level 2 and 1350 gold.
		EngineHost.Pause(true);
		EngineHost.Reset(dataPath);
		Start();
		Assert.Equal(2, Data.playerData.level);
		Assert.Equal(1350, Data.playerData.gold);
	}

	[Fact]
	public void AnEmptySaveFileGivesTheDefaults()
	{
		Start();
		Data.playerData.level = 7;
		Data.Game_Add_Weapon(Data.weapons[2]);
		// Quit writes the progress first, then the game data file is overwritten with empty text,
		// so the defaults below come from how the start handles that file.
		EngineHost.Quit();
		AANC.writeLocalFile(V4.DataResource, KEY.GAME_DATA, "");
		EngineHost.Reset(dataPath);

		Start();

		Assert.Equal(0, Data.playerData.level);
		Assert.Equal(Weapon_Type.Start, Assert.Single(Data.playerData.weapons).weaponType);
	}

	[Fact]
	public void OwnedRecordsFollowTheRules()
	{
		Start();
		PlayerWeapon start = new PlayerWeapon { type = Weapon_Type.Start, price = 5 };
		Data.Game_Add_Weapon(start);
		// A second Start weapon is refused: that instance never joins the owned list.
		Assert.DoesNotContain(start, Data.playerData.weapons);

		Data.Game_Add_Skin(Data.skins[1]);
		Data.Wear_Skin(Data.skins[0]);
		Data.Wear_Skin(Data.skins[1]);
		// Wearing one skin takes off the other, leaving a single worn skin.
		Assert.Equal(Skin_Type.skin2, Assert.Single(Data.playerData.skins.FindAll(x => x.isWearing)).skinType);

		for (int i = 1; i <= 3; i++)
		{
			Data.Game_Add_Weapon(Data.weapons[i]);
		}
		PlayerWeapon offer = Data.GetOfferWeapon();
		// With weapons 1 to 3 owned, the offer is one not owned.
		Assert.DoesNotContain(Data.playerData.weapons, x => x.weaponType == offer.weaponType);
		Data.Game_Add_Weapon(Data.weapons[4]);
		// Once weapon 4 is owned too there is nothing to offer, so GetOfferWeapon returns null.
		Assert.Null(Data.GetOfferWeapon());
	}

	[Fact]
	public void TheLegoSaveWritesDefaultsFirstAndReadsThemBackLater()
	{
		Start();
		// The first start logs its first-run line and writes the Lego defaults, hat 1 and ads on.
		Assert.Contains("처음 게임 실행합니다 1", EngineHost.Log);
		Assert.Equal(1, GameManager.Instance.isHave_Hat);
		Assert.True(GameManager.Instance.isAds);
		GameManager.Instance.isFarm = true;
		GameManager.Instance.adsCount = 3;

		Restart();

		Assert.Contains("게임 데이터를 로딩합니다 1", EngineHost.Log);
		// On restart the loading line appears and the first-run line does not, and the changed
		// isFarm and adsCount come back.
		Assert.DoesNotContain("처음 게임 실행합니다 1", EngineHost.Log);
		Assert.True(GameManager.Instance.isFarm);
		Assert.Equal(3, GameManager.Instance.adsCount);
	}

	[Fact]
	public void TheSettingsSwitchSaveAndComeBack()
	{
		Start();
		AudioSource music = SoundController.Instance.BackgroundSound;
		Assert.True(music.isPlaying);
		// The music plays from the start; with sound off, it is silenced by a listener volume of 0
		// rather than stopped.
		Assert.Equal(0f, AudioListener.volume);
		UIManager.Ins.ShowSetting();
		SettingPopup popup = UIManager.Ins.SettingPopup;
		Assert.True(popup.gameObject.activeSelf);
		Assert.True(popup.SoundOff.activeSelf);
		popup.SwitchStageSound();
		Assert.True(popup.SoundOn.activeSelf);
		// The music, started while sound was off, is heard now.
		Assert.Equal(1f, AudioListener.volume);
		Assert.Equal(1f, music.volume);
		Assert.True(SoundController.Instance.OnSound);
		popup.SwitchStageVibration();
		EngineHost.Run(0.6f);
		// Turning vibration on gives one light haptic within 0.6 s.
		Assert.Equal(new[] { HapticTypes.LightImpact }, MMVibrationManager.Haptics);
		UIManager.Ins.HideAll();
		Assert.False(popup.gameObject.activeSelf);

		Restart();

		Assert.True(SoundController.Instance.OnSound);
		Assert.True(SoundController.Instance.BackgroundSound.isPlaying);
		Assert.Equal(1f, AudioListener.volume);
		UIManager.Ins.ShowSetting();
		Assert.True(UIManager.Ins.SettingPopup.SoundOn.activeSelf);
		Assert.True(UIManager.Ins.SettingPopup.VibraOn.activeSelf);
		UIManager.Ins.SettingPopup.SwitchStageSound();
		Assert.Equal(0f, AudioListener.volume);
		// Switching sound off also turns music off and drops the listener volume; switching again
		// restores both, and the music is still playing.
		Assert.False(SoundController.Instance.OnMusic);
		UIManager.Ins.SettingPopup.SwitchStageSound();
		Assert.Equal(1f, AudioListener.volume);
		Assert.True(SoundController.Instance.BackgroundSound.isPlaying);
		NoException();
	}

	[Fact]
	public void SoundsAndHapticsPlayOnlyWhileSwitchedOn()
	{
		Start();
		SoundController sound = SoundController.Instance;
		UIManager.Ins.ShowRate();
		SoundController.PlayBackgroundSound(sound.Game_Win);
		int loop = SoundController.PlayLoopSound(sound.CanGat);
		// With everything off, the rate popup's click plays no one-shot, the loop does not play
		// and no haptic fires.
		Assert.DoesNotContain(EngineHost.Log, x => x.StartsWith("Audio: PlayOneShot"));
		// The music plays, muted by the listener.
		Assert.Equal(0f, AudioListener.volume);
		Assert.False(sound.LoopSound[loop].isPlaying);
		Assert.Empty(MMVibrationManager.Haptics);

		PlayerPrefs.SetInt("isMusic", 1);
		PlayerPrefs.SetInt("isVibra", 1);
		// The switches are read at start, so they are set in PlayerPrefs before the restart.
		Restart();
		sound = SoundController.Instance;
		UIManager.Ins.ShowRate();
		Assert.Contains("Audio: PlayOneShot UI_Click on SoundController", EngineHost.Log);
		Assert.Equal(new[] { HapticTypes.LightImpact }, MMVibrationManager.Haptics);
		SoundController.PlayBackgroundSound(sound.Game_Win);
		Assert.True(sound.BackgroundSound.isPlaying);
		// The background source takes the clip's own Volume.
		Assert.Equal(sound.Game_Win.Volume, sound.BackgroundSound.volume);
		loop = SoundController.PlayLoopSound(sound.CanGat);
		int other = sound.PlayLoop(sound.Fx_Brick.Clip);
		SoundController.StopLoopSound(loop);
		EngineHost.Run(1f);
		int again = sound.PlayLoop(sound.Fx_Fireworks.Clip);
		// The stopped slot may be reused by the later PlayLoop, so it must be either stopped or
		// playing another clip.
		Assert.False(sound.LoopSound[loop].isPlaying && sound.LoopSound[loop].clip == sound.CanGat.Clip);
		Assert.True(sound.LoopSound[other].isPlaying);
		Assert.True(sound.LoopSound[again].isPlaying);
		SoundController.StopAll();
		Assert.False(sound.BackgroundSound.isPlaying);
		// StopAll stops the music and every loop source.
		Assert.DoesNotContain(sound.LoopSound, x => x.isPlaying);
	}

	[Fact]
	public void TheRatePopupThanksHighStarsAndSendsLowStarsToTheStore()
	{
		Start();
		RatePopup rate = UIManager.Ins.rate;
		UIManager.Ins.ShowRate();
		Assert.True(rate.gameObject.activeSelf);
		rate.OnClick(5);
		Assert.True(rate.btnSure.interactable);
		Assert.True(rate.starOn.TrueForAll(x => x.activeSelf));
		// Five stars and Sure close the popup and show the info panel; once rated, ShowRate no
		// longer opens it.
		rate.Sure();
		EngineHost.Run(0.2f);
		Assert.False(rate.gameObject.activeSelf);
		Assert.True(UIManager.Ins.info.gameObject.activeSelf);
		UIManager.Ins.ShowRate();
		Assert.False(rate.gameObject.activeSelf);

		rate.hasRate = false;
		UIManager.Ins.ShowRate();
		rate.OnClick(2);
		rate.OnClick(2);
		// A repeat click on the same star leaves Sure disabled.
		Assert.False(rate.btnSure.interactable);
		rate.OnClick(2);
		rate.Sure();
		// A low rating sends the player to the store page and marks the popup as rated.
		Assert.Contains(EngineHost.Log, x => x.StartsWith("Application.OpenURL: http://play.google.com/store/apps/details?id="));
		Assert.True(rate.hasRate);
		NoException();
	}
}
