/*
 * Tests the runner mode. Run starts the scene and taps start, and colliders are made on the spot
 * with the tag under test. Drag presses, moves and releases the mouse at a fixed height before
 * running half a second. Puzzles are built inactive, wired by StartScene.Wire and then activated;
 * each carries a child hit box tagged Puzzle that Of finds again.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The runner on the track: steering, the camera, the tags it runs into, its puzzles and its small feedback.</summary>
public class RunnerTests : GameTest
{
	InputMove player => InputMove.instance;
	/// <summary>
	/// The model is the object under player.trans; animation events such as Attack and Fly_Start
	/// are sent to it.
	/// </summary>
	GameObject model => player.trans.gameObject;

	void Run()
	{
		Start();
		GameManager.Instance.Button_TapToStart();
	}

	/// <summary>
	/// Names and tags the object with the same string; with a parent, it is attached at the
	/// parent's origin since worldPositionStays is false.
	/// </summary>
	static Collider Box(string tag, GameObject parent = null)
	{
		var go = new GameObject(tag) { tag = tag };
		if (parent != null)
		{
			go.transform.SetParent(parent.transform, false);
		}
		return go.AddComponent<BoxCollider>();
	}

	void Hit(Collider c) => EngineHost.Trigger(player.gameObject, c);

	/// <summary>
	/// A frame after the press gives the input its start point before the move; the held move and
	/// the release are separate frames, then 0.5 s of running follows.
	/// </summary>
	void Drag(float fromX, float toX)
	{
		EngineHost.Mouse(new Vector3(fromX, 500f, 0f), true);
		EngineHost.Frame();
		EngineHost.Mouse(new Vector3(toX, 500f, 0f), true);
		EngineHost.Frame();
		EngineHost.Mouse(new Vector3(toX, 500f, 0f), false);
		EngineHost.Run(0.5f);
	}

	[Fact]
	public void ADragSteersTheRunnerWhileItRunsAndTheCameraFollows()
	{
		Run();
		float z = player.transform.position.z;
		Drag(540f, 720f);

		// A sixth of the screen's width steers by a sixth of speedMove (6).
		Assert.Equal(1f, player.transform.position.x, 2);
		// Half a second of running moves z by about half of speed; the 0.4 to 0.6 window allows
		// for frame timing.
		Assert.InRange(player.transform.position.z - z, 0.4f * player.speed, 0.6f * player.speed);
		Vector3 cam = Camera.main.transform.position - player.transform.position;
		// The camera lerps after the runner at its run distance (0, 6, -8).
		Assert.InRange(cam.z, -10.5f, -8f);
		Assert.InRange(cam.y, 5f, 6.5f);
		NoException();
	}

	[Fact]
	public void SteeringStopsAtTheLimitOnBothSides()
	{
		Run();
		// A full-width drag asks for 6 either way, but the position is held at plus or minus 3.
		Drag(0f, 1080f);
		Assert.Equal(3f, player.transform.position.x, 3);
		Drag(1080f, 0f);
		Assert.Equal(-3f, player.transform.position.x, 3);
	}

	[Fact]
	public void TheTagsRunIntoBoostSwimFlyAndKill()
	{
		Run();
		float speed = player.speed;
		Hit(Box(Tag.Booster_Speed));
		// One frame after the hit the speed is 1.5 times; 2.1 s later it is back, so the boost
		// lasts about 2 s.
		EngineHost.Frame();
		Assert.Equal(1.5f * speed, player.speed);
		Assert.True(GameObject.Find("Envi_Fx_Fly_Booster").activeSelf);
		EngineHost.Run(2.1f);
		Assert.Equal(speed, player.speed);

		Hit(Box(Tag.Puzzle_Swim));
		Assert.Equal(PlayMode.Swimning, player.mode);
		Assert.True(GameObject.Find("fx_Swim(Clone)").activeSelf);
		// A second swim tag toggles back to Normal.
		Hit(Box(Tag.Puzzle_Swim));
		Assert.Equal(PlayMode.Normal, player.mode);

		Hit(Box(Tag.Puzzle_Fly));
		// Fly_Start is the model's animation event that lifts the runner; a second later it is
		// above 3, and flight ends within another 3.1 s.
		model.SendMessage("Fly_Start");
		EngineHost.Run(1f);
		Assert.Equal(PlayMode.Fly, player.mode);
		Assert.True(player.objFly.activeSelf && GameObject.Find("Envi_Fx_Fly") != null);
		Assert.True(player.transform.position.y > 3f);
		EngineHost.Run(3.1f);
		Assert.Equal(PlayMode.Normal, player.mode);
		Assert.False(player.objFly.activeSelf);

		Hit(Box(Tag.Puzzle_Lava));
		Assert.True(player.isEndGame);
		float z = player.transform.position.z;
		EngineHost.Run(0.5f);
		// Half a second after the lava, the run is stopped for good.
		Assert.False(player.isStart);
		// The dead runner stops where it died.
		Assert.Equal(z, player.transform.position.z);
		NoException();
	}

	[Fact]
	public void TheTreeJumpsOnEachCutAndBreaksOnTheLastWithItsCoinsAndPopups()
	{
		Run();
		var tree = new GameObject("Tree").AddComponent<PuzzleCube>();
		var trunk = Box(Tag.Puzzle_Cube, tree.gameObject);
		// transTree is private, so the trunk's transform is set by reflection; it is the object
		// that jumps.
		EngineHost.SetField(tree, "transTree", trunk.transform);
		int gold = Data.gold;

		for (int cut = 1; cut <= 3; cut++)
		{
			Hit(trunk);
			Assert.False(player.isStart);
			model.SendMessage("Attack");
			// life starts at 2 and drops by one per Attack: 1, 0, then -1 on the third cut, which
			// breaks the tree; each cut leaves one Fx_Text.
			Assert.Equal(2 - cut, tree.life);
			Assert.Single(Object.FindObjectsOfType<Fx_Text>());
			EngineHost.Run(0.2f);
			// The run goes on once the tree has landed, or at once when it breaks.
			Assert.Equal(cut == 3, player.isStart);
			EngineHost.Run(1.4f);
			Assert.True(player.isStart);
			if (cut < 3)
			{
				// Each landed jump moves the trunk 3 forward: 3 after the first cut, 6 after the
				// second.
				Assert.Equal(3f * cut, trunk.transform.localPosition.z, 1);
			}
		}
		// Unity's == null is true for a destroyed object, so the tree is gone.
		Assert.True(tree == null);
		// Breaking the tree gives 30 gold, saved and shown in txtGold.
		Assert.Equal(gold + 30, Data.gold);
		Assert.Equal((gold + 30).ToString(), Field<Text>(GameManager.Instance, "txtGold").text);
		Assert.True(GameObject.Find("Fx_Explosive(Clone)").activeSelf);
		// Each popup removes itself after its second.
		Assert.Empty(Object.FindObjectsOfType<Fx_Text>());
		NoException();
	}

	static T Puzzle<T>(string name) where T : Puzzle
	{
		var go = new GameObject(name);
		// Inactive while the component is added, so its Awake waits until Wire has set its
		// references.
		go.SetActive(false);
		var p = go.AddComponent<T>();
		StartScene.Wire(p);
		Box(Tag.Puzzle, go);
		return p;
	}

	static Collider Of(Puzzle p) => p.transform.Find(Tag.Puzzle).GetComponent<Collider>();

	[Fact]
	public void TheTntHandsBackToTheRunAtItsEventAndBlowsTheGateOpen()
	{
		Run();
		var gate = Puzzle<Puzzle_Gate>("Gate");
		var tnt = Puzzle<Puzzle_Tnt>("Tnt");
		// The tnt's private handle is pointed at the gate it will blow.
		EngineHost.SetField(tnt, "handle", gate);
		gate.gameObject.SetActive(true);
		tnt.gameObject.SetActive(true);

		Hit(Of(tnt));
		Assert.True(tnt.isHit);
		Assert.False(player.isStart);
		// A second hit while isHit is set does not restart the run; only Event_End does.
		Hit(Of(tnt));
		EngineHost.Run(1f);
		Assert.False(player.isStart);

		tnt.SendMessage("Event_End");
		Assert.True(player.isStart);
		EngineHost.Run(1.5f);
		Assert.True(gate.isHit);
		Assert.False(gate.transform.Find("hitBox").GetComponent<Collider>().enabled);
		// The left door ends at 270 degrees with the gate's hit box switched off.
		Assert.Equal(270f, gate.transform.Find("gateL").localEulerAngles.y, 0);
		NoException();
	}

	[Fact]
	public void AGateHitByTheRunnerOpensAndTheRunGoesOn()
	{
		Run();
		var gate = Puzzle<Puzzle_Gate>("Gate");
		gate.gameObject.SetActive(true);
		Hit(Of(gate));
		Assert.False(player.isStart);
		EngineHost.Run(1f);
		// A gate hit on its own resumes the run within a second, without any event.
		Assert.True(player.isStart);
		NoException();
	}

	[Fact]
	public void TheEmojiTheFaceAndTheSlowMotionPlayAndEnd()
	{
		Start();
		GameManager.Instance.Emoji_Show();
		var emoji = GameManager.Instance.emoji;
		Assert.True(emoji.gameObject.activeSelf);
		emoji.SendMessage("Event_End");
		Assert.False(emoji.gameObject.activeSelf);

		model.SendMessage("Event_Eye");
		Assert.True(player.isEye);
		model.SendMessage("Event_Slow");
		// Slow motion sets timeScale to 0.3 and restores 1 within 1.1 s; the eye look ends between
		// 1.1 and 1.8 s.
		Assert.Equal(0.3f, Time.timeScale);
		EngineHost.Run(1.1f);
		Assert.Equal(1f, Time.timeScale);
		EngineHost.Run(0.7f);
		Assert.False(player.isEye);
		NoException();
	}

	[Fact]
	public void TheTrackDecorTurnsAndScrolls()
	{
		var go = new GameObject("Decor");
		go.AddComponent<MeshRenderer>();
		var mover = go.AddComponent<MaterialMover>();
		go.AddComponent<Rotator>();
		var wheel = new GameObject("Wheel").AddComponent<WheelController>();
		EngineHost.Run(1f);
		// Rotator turns 10 degrees a second and MaterialMover scrolls the texture 0.5 a second on
		// y.
		Assert.Equal(10f, go.transform.localEulerAngles.y, 0);
		Assert.Equal(0.5f, mover.rend.material.mainTextureOffset.y, 1);
		// The wheel stays still until isRotating is set, then turns at the same 10 degrees a
		// second.
		Assert.Equal(0f, wheel.transform.localEulerAngles.y, 1);
		wheel.isRotating = true;
		EngineHost.Run(1f);
		Assert.Equal(10f, wheel.transform.localEulerAngles.y, 0);
	}
}
