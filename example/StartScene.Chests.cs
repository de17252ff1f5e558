/*
 * Builds the chest part of the start scene on the canvas: a KeyManager with three key slots under
 * the HUD key panel, then three key items, nine active chests and a three-entry reward table on
 * the chest panel's ChestController.
 */
using System.Collections.Generic;
using UnityEngine;

public static partial class StartScene
{
	/// <summary>The HUD key row (KeyManager), and the chest room's keys, chests and reward pool.</summary>
	static partial void Chests(List<GameObject> roots, GameObject canvas)
	{
		var ui = canvas.GetComponent<UIManager>();
		var keys = Add<KeyManager>(Make("KeyManager", ui.keyPanel, true));
		Wire(keys);
		var row = new List<GameObject>();
		for (int i = 0; i < 3; i++)
		{
			row.Add(Make("Key" + i, keys.gameObject));
		}
		// The three slot objects reach KeyManager through its field lstKeyPlayer, which is set by
		// name.
		EngineHost.SetField(keys, "lstKeyPlayer", row);

		ChestController room = ui.chestPanel;
		for (int i = 0; i < 3; i++)
		{
			Panel<ChestKeyItem>(room.keyParent, "Key" + i);
		}
		for (int i = 0; i < 9; i++)
		{
			var chest = Panel<ChestLucky>(room.gameObject, "Chest" + i);
			// Each chest points back at the room and joins lstChest, so the room holds all nine.
			chest.manager = room;
			chest.gameObject.SetActive(true);
			room.lstChest.Add(chest);
		}
		room.rewardDefine = ScriptableObject.CreateInstance<S_ChestReward>();
		room.rewardDefine.lstRewardDefine = new List<S_ChestRewardInfo>
		{
			new S_ChestRewardInfo { type = LuckyReward.Gold, icon = Art<Sprite>("Chest/Gold"), valueMin = 50, valueMax = 100 },
			new S_ChestRewardInfo { type = LuckyReward.Gold, icon = Art<Sprite>("Chest/GoldBig"), valueMin = 200, valueMax = 300 },
			new S_ChestRewardInfo { type = LuckyReward.LUCKY, icon = Art<Sprite>("Chest/Skin"), valueMin = 1, valueMax = 1 },
		};
	}
}
