/*
 * Drives the chest room. Keys picked up in a run, or granted directly, open the room once three
 * are held. Each tapped chest spends one key and credits its reward, and a rewarded ad opens one
 * more chest. Rewards fixes the reward table and Tap lets each opening finish, so the sums can be
 * checked exactly.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ChestsTests : GameTest
{
	ChestController room => UIManager.Ins.chestPanel;

	/// <summary>
	/// The table is replaced by one entry, so every chest pays that type; with min equal to max the
	/// amount is fixed, for example 100 gold a chest, which the sums below rely on.
	/// </summary>
	void Rewards(LuckyReward type, int min, int max)
	{
		room.rewardDefine.lstRewardDefine = new List<S_ChestRewardInfo> { new S_ChestRewardInfo { type = type, valueMin = min, valueMax = max } };
	}

	/// <summary>
	/// Half a second of engine time lets the chest's opening finish before the test reads gold or
	/// keys.
	/// </summary>
	void Tap(int chest)
	{
		room.lstChest[chest].OnClick();
		EngineHost.Run(0.5f);
	}

	[Fact]
	public void ThreeKeysFromARunOpenTheChestRoomAfterTheLevelAndEachChestSpendsOneKey()
	{
		Start();
		Rewards(LuckyReward.Gold, 100, 100);
		GameManager.Instance.Button_TapToStart();
		for (int i = 0; i < 3; i++)
		{
			// The runner collects the keys on the track.
			var key = new GameObject("Key") { tag = Tag.Puzzle_Key };
			EngineHost.Trigger(InputMove.instance.gameObject, key.AddComponent<BoxCollider>());
			Assert.False(key.activeSelf);
		}
		// The counter reads 3/3 after the keys, but the room stays shut until the level is won.
		EngineHost.Run(2.5f);
		Assert.True(UIManager.Ins.keyPanel.activeSelf);
		Assert.Equal("3/3", UIManager.Ins.txtKey.text);
		Assert.False(room.gameObject.activeSelf);

		RunIntoTheFinishLine();
		EngineHost.Run(2.1f);
		CompletePanel complete = UIManager.Ins.completePanel;
		complete.NoThanks();
		complete.Continue();
		EngineHost.Run(1.1f);
		Assert.False(UIManager.Ins.unlockPanel.gameObject.activeSelf);
		Assert.True(room.gameObject.activeSelf);
		Assert.Equal(3, room.lstkey.FindAll(k => k.activeSelf).Count);
		int gold = Data.gold;

		// Three chests at 100 each raise gold by 300 and take keys from 3 to 0; Continue shows
		// only once the last key is spent.
		Tap(0);
		Tap(1);
		Assert.Equal(1, Data.key);
		Assert.Single(room.lstkey.FindAll(k => k.activeSelf));
		Assert.False(room.btnContinue.activeSelf);
		Tap(2);
		Assert.Equal(gold + 300, Data.gold);
		Assert.Equal(0, Data.key);
		Assert.False(room.lstChest[2].gameObject.activeSelf);
		Assert.True(room.btnAction.activeSelf);
		Assert.True(room.btnContinue.activeSelf);

		// The ad opens a fourth chest without a key, so gold ends 400 up and four chests are
		// hidden.
		room.OnShowAdsDone();
		Assert.Contains("video Chest", MaxSdkManager.ins.shown);
		Assert.Equal(gold + 400, Data.gold);
		Assert.Equal(4, room.lstChest.FindAll(c => !c.gameObject.activeSelf).Count);

		room.Cancel();
		Assert.False(room.gameObject.activeSelf);
		Assert.True(UIManager.Ins.mainMenu.activeSelf);
		// Reopening with fresh keys shows every chest visible and closed again.
		Data.key = 3;
		UIManager.Ins.ShowChest();
		Assert.True(room.lstChest.TrueForAll(c => c.gameObject.activeSelf && !c.isOpened));
		NoException();

		// What the chests paid was saved with them.
		Restart();
		Assert.Equal(gold + 400, Data.gold);
	}

	[Fact]
	public void FewerThanThreeKeysOpenNoRoomAndNoKeyOpensNoChest()
	{
		Start();
		KeyManager.Ins.AddKey();
		KeyManager.Ins.AddKey();
		EngineHost.Run(2.5f);
		Assert.False(room.gameObject.activeSelf);
		Assert.Equal("2/3", UIManager.Ins.txtKey.text);
		// The 2/3 count outlasts the restart, so the keys are kept in the saved data.
		Restart();
		Assert.Equal("2/3", UIManager.Ins.txtKey.text);

		Data.key = 0;
		UIManager.Ins.ShowChest();
		int gold = Data.gold;
		// With no key the tap changes nothing: gold is unchanged and the chest stays shown and
		// closed.
		Tap(0);
		Assert.Equal(gold, Data.gold);
		Assert.True(room.lstChest[0].gameObject.activeSelf);
		Assert.False(room.lstChest[0].isOpened);
		NoException();
	}

	[Fact]
	public void AChestCreditsItsRewardOnceAsShown()
	{
		Start();
		Rewards(LuckyReward.Gold, 50, 5000);
		Data.key = 3;
		UIManager.Ins.ShowChest();
		int gold = Data.gold;
		// Two clicks before the opening finishes, then a third tap: the test expects exactly one
		// payment of the shown value and one key spent, 3 to 2.
		room.lstChest[4].OnClick();
		room.lstChest[4].OnClick();
		EngineHost.Run(0.5f);
		Tap(4);
		Assert.Equal(gold + int.Parse(room.lstChest[4].rewardValue.text), Data.gold);
		Assert.Equal(2, Data.key);

		// A skin chest gives one of the scene's free skins the player lacks, and none once no such skin is left.
		Rewards(LuckyReward.LUCKY, 1, 1);
		int skins = Data.skins.Count;
		Tap(5);
		Tap(6);
		Assert.Equal(skins + 2, Data.skins.Count);
		Assert.True(Data.skins.GetRange(skins, 2).TrueForAll(s => s.IsHasFreeNormal));
		Assert.NotEqual(Data.skins[skins].skinType, Data.skins[skins + 1].skinType);
		Assert.Equal(0, Data.key);
		// The test expects the two chests above to use up those free skins, so the ad's extra
		// chest adds none.
		room.OnShowAdsDone();
		Assert.Equal(skins + 2, Data.skins.Count);
		NoException();
	}
}
