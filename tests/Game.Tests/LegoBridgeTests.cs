using Firebase.Analytics;
using UnityEngine;
using Xunit;

public class LegoBridgeTests : GameTest
{
	static readonly Vector3 pick = new Vector3(300, 1400, 0), drop = new Vector3(700, 600, 0), away = new Vector3(900, 200, 0);

	LegoHide slot;

	/// <summary>
	/// Starts the bridge level and lays it out under the main camera: the inventory where a press at pick finds its
	/// bricks, the first slot where a release at drop falls. The camera's intro has ended by then.
	/// </summary>
	void StartBridge()
	{
		Start(6f);
		DragDrop.Instance.Game_Start();
		EngineHost.Mouse(pick, false);
		EngineHost.Frame();
		Transform inventory = GameObject.Find("Inventory").transform;
		inventory.position = DragDrop.Instance.GetWorldPosition() + Camera.main.transform.forward * 3f;
		slot = GameObject.Find("Slot0").GetComponent<LegoHide>();
		slot.transform.position = Camera.main.ScreenPointToRay(drop).GetPoint(10f);
	}

	static void Drag(Vector3 to) => Drag(pick, to);

	static void Drag(Vector3 from, Vector3 to)
	{
		EngineHost.Mouse(from, true);
		EngineHost.Frame();
		EngineHost.Mouse(to, true);
		EngineHost.Frame();
		EngineHost.Mouse(to, false);
		EngineHost.Frame();
	}

	static int Bricks => GameObject.Find("Inventory").GetComponentsInChildren<LegoItem>().Length;

	[Fact]
	public void DraggingABrickOntoASlotBuildsABridgePiece()
	{
		StartBridge();
		DragDrop.Instance.Inventory_Bridge();
		int gold = GameManager.Instance.legoGold;
		int bricks = Bricks;
		Drag(drop);
		NoException();
		Assert.True(slot.isBridge);
		Assert.NotNull(slot.GetComponentInChildren<LegoItem>());
		Assert.Equal(gold - 1, GameManager.Instance.legoGold);
		Assert.Equal(bricks - 1, Bricks);

		// The laid piece stays where it was laid: a press over it (its slot moved under away) builds no other slot.
		EngineHost.Mouse(away, false);
		EngineHost.Frame();
		slot.transform.position = DragDrop.Instance.GetWorldPosition() + Camera.main.transform.forward * 3f;
		LegoHide next = GameObject.Find("Slot1").GetComponent<LegoHide>();
		next.transform.position = Camera.main.ScreenPointToRay(drop).GetPoint(5f);
		Drag(away, drop);
		EngineHost.Run(0.5f);
		Assert.False(next.isBridge);

		// The placed brick is let go, so the next one can be taken to the next slot.
		Drag(drop);
		Assert.True(next.isBridge);
		Assert.Equal(bricks - 2, Bricks);

		// A new level starts with empty slots.
		DragDrop.Instance.Game_Start();
		EngineHost.Frame();
		NoException();
		Assert.Null(slot.GetComponentInChildren<LegoItem>(true));
	}

	[Fact]
	public void ADropAwayFromASlotReturnsTheBrick()
	{
		StartBridge();
		LegoItem brick = GameObject.Find("Inventory").GetComponentInChildren<LegoItem>();
		Vector3 home = brick.transform.position;
		Drag(away);
		Assert.NotEqual(home, brick.transform.position);
		EngineHost.Run(0.5f);
		Assert.True(Vector3.Distance(home, brick.transform.position) < 0.001f);
		Assert.False(slot.isBridge);

		// The brick is free again: the next drag places it.
		Drag(drop);
		NoException();
		Assert.True(slot.isBridge);
	}

	[Fact]
	public void ADropWithNoGoldReturnsTheBrick()
	{
		StartBridge();
		GameManager.Instance.legoGold = 0;
		LegoItem brick = GameObject.Find("Inventory").GetComponentInChildren<LegoItem>();
		Vector3 home = brick.transform.position;
		Drag(drop);
		EngineHost.Run(0.5f);
		NoException();
		Assert.False(slot.isBridge);
		Assert.Null(slot.GetComponentInChildren<LegoItem>(true));
		Assert.True(Vector3.Distance(home, brick.transform.position) < 0.001f);

		// Still the inventory's: with gold the next drag places it.
		GameManager.Instance.legoGold = 1;
		Drag(drop);
		Assert.True(slot.isBridge);
		Assert.False(brick.gameObject.activeSelf);
	}

	[Fact]
	public void AFullBridgeCompletesTheLevel()
	{
		StartBridge();
		GameObject.Find("Slot1").GetComponent<LegoHide>().Bridge_Is_True();
		GameObject.Find("Slot2").GetComponent<LegoHide>().Bridge_Is_True();
		Drag(drop);
		NoException();
		Assert.True(UIControl.Instance.uiComplete.activeSelf);
		Assert.Equal(1, GameManager.Instance.level);
		Assert.Single(FirebaseAnalytics.Events, e => e.Name == "game_complete");
	}

	[Fact]
	public void TheNextLevelButtonsPayTheirGoldAndRestockTheLevel()
	{
		Start();
		int gold = GameManager.Instance.legoGold;
		DragDrop.Instance.Button_Level_Next(50);
		Assert.Equal(gold + 50, GameManager.Instance.legoGold);
		Assert.InRange(Bricks, 1, 7);

		// The rewarded ad makes the level's reward (100 at level 0) three times: two more.
		DragDrop.Instance.Button_Level_Next_Ads();
		NoException();
		Assert.Contains("LevelNext", string.Join(",", MaxSdkManager.ins.shown));
		Assert.Equal(gold + 250, GameManager.Instance.legoGold);

		MaxSdkManager.ins.isAvailable = false;
		DragDrop.Instance.Button_Level_Next_Ads();
		Assert.Equal(gold + 250, GameManager.Instance.legoGold);
	}
}
