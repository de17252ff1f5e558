/*
 * Drives the Lego level through the test host. Each test starts the scene, simulates taps by
 * sending OnMouseDown, and delivers trigger contacts and animation-event messages. It advances
 * time with EngineHost.Run or Frame, then asserts on the singletons, the UI objects and the audio
 * lines in EngineHost.Log. The helpers reach the character through CharacterLego.Instance and
 * treat its first child as the animated model. Order matters: Start comes first, and hits that
 * expect a running character follow Game_Start or a tap.
 */
using System.Linq;
using Firebase.Analytics;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LegoTests : GameTest
{
	static GameObject Body => CharacterLego.Instance.gameObject;

	/// <summary>
	/// Relies on the model being the body's first child; animation events are sent to it and its
	/// yaw is checked.
	/// </summary>
	static GameObject Model => Body.transform.GetChild(0).gameObject;

	/// <summary>
	/// Looks the piece up by name and hands its collider to the body as a trigger contact;
	/// GameObject.Find only sees active objects, so the piece must still be active.
	/// </summary>
	static void Hit(string piece) => EngineHost.Trigger(Body, GameObject.Find(piece).GetComponent<Collider>());

	/// <summary>
	/// Matches by substring on audio lines, so any clip whose name contains the given one also
	/// counts.
	/// </summary>
	static bool Played(string clip) => EngineHost.Log.Exists(line => line.StartsWith("Audio:") && line.Contains(clip));

	/// <summary>The start scene with the player's sound on.</summary>
	void StartWithSound()
	{
		Start();
		// Set after Start so the sound switch is on for the Played checks; with it off, no
		// one-shot is written to the log.
		SoundController.Instance.OnSound = true;
	}

	[Fact]
	public void TappingThePieceStartsTheRunAndTheFinishShowsTheWinWithItsStars()
	{
		StartWithSound();
		GameObject.Find("TapToTurn").SendMessage("OnMouseDown");
		// 0.6 s lets the piece's quarter turn finish before its angle is read.
		EngineHost.Run(0.6f);
		Assert.False(UIControl.Instance.uiTapToTurn.activeSelf);
		Assert.True(UIControl.Instance.uiTapToPull.activeSelf);
		Assert.True(CharacterLego.Instance.isMove);
		Assert.Equal(90f, GameObject.Find("TapToTurn").transform.localEulerAngles.y, 1);
		Vector3 from = Body.transform.position;
		EngineHost.Run(0.2f);
		// 0.2 s more of running must move the body forward along +z.
		Assert.True(Body.transform.position.z > from.z);

		// Leaving a wind zone halves the speed.
		float speed = CharacterLego.Instance.speed;
		var wind = new GameObject("Wind") { tag = "Wind" };
		// The false flag makes this the leaving contact rather than an entry.
		EngineHost.Trigger(Body, wind.AddComponent<BoxCollider>(), false);
		Assert.Equal(speed / 2f, CharacterLego.Instance.speed);
		// Restored so the rest of the run keeps its normal speed.
		CharacterLego.Instance.speed = speed;

		// The camera's home is the rig's starting angle, not zero.
		CharacterLego.Instance.Cam_Home();
		Assert.Equal(32f, GameObject.Find("LegoCameraRig").transform.eulerAngles.x, 1);
		// eulerAngles reports 0 to 360, so the rig's yaw is checked in a window around 314.
		Assert.InRange(GameObject.Find("LegoCameraRig").transform.eulerAngles.y, 313f, 315f);

		Hit("0");
		Hit("1");
		// Piece 1 is hit twice, yet the star count at the finish is still 2.
		Hit("1");

		// Pulling the lever the turn prompted only turns it: the level is not started again.
		GameObject.Find("TapToPull").SendMessage("OnMouseDown");
		EngineHost.Run(0.6f);
		Assert.False(UIControl.Instance.uiTapToPull.activeSelf);
		Hit("Finish");
		// One second lets the win sequence open its panel and play its sound.
		EngineHost.Run(1f);
		NoException();
		Assert.Equal(2, StarManager.Instance.listStar.Count);
		Assert.True(UIControl.Instance.uiComplete.activeSelf);
		Assert.False(CharacterLego.Instance.isMove);
		Assert.True(Played("Game_Win"));
	}

	[Fact]
	public void PullingTheLeverTurnsItAndStartsTheRun()
	{
		Start();
		GameObject.Find("TapToPull").SendMessage("OnMouseDown");
		EngineHost.Run(0.6f);
		NoException();
		// 315 on z is the lever pulled 45 degrees in the negative direction.
		Assert.Equal(315f, GameObject.Find("Lever").transform.localEulerAngles.z, 1);
		Assert.False(UIControl.Instance.uiTapToPull.activeSelf);
		Assert.True(CharacterLego.Instance.isMove);
	}

	[Fact]
	public void TheCharacterTurnsAtEachTurnPoint()
	{
		Start();
		UIControl.Instance.Game_Start();
		var path = CharacterLego.Instance.path;
		for (int i = 0; i < 3; i++)
		{
			// Bounded at 200 frames so a character that never arrives fails the equality below
			// instead of hanging; exact equality needs the move to land on the point.
			for (int frame = 0; frame < 200 && Body.transform.position != path[i].position; frame++)
			{
				EngineHost.Frame();
			}
			Assert.Equal(path[i].position, Body.transform.position);
			// 0.3 s lets the model turn toward the next leg.
			EngineHost.Run(0.3f);
			// Heading for the next point, with the model's constant lean toward +x.
			Vector3 leg = (path[i + 1].position - path[i].position).normalized + new Vector3(0.45f, 0f, 0f);
			// For a leg straight along +z, leg is (0.45, 0, 1) and yaw = atan2(0.45, 1) ≈ 24.2, so
			// the model must read 19.2 to 29.2 degrees; three checks need a path of at least four
			// points.
			float yaw = Mathf.Atan2(leg.x, leg.z) * Mathf.Rad2Deg;
			Assert.InRange(Model.transform.eulerAngles.y, yaw - 5f, yaw + 5f);
		}
		NoException();
	}

	[Fact]
	public void TheFinishRaisesTheLevelOnceSavesItAndTheNextLevelPlays()
	{
		Start();
		UIControl.Instance.Game_Start();
		Hit("Finish");
		// Three seconds covers the win and the reload of the game scene.
		EngineHost.Run(3f);
		NoException();
		Assert.Equal(1, GameManager.Instance.level);
		// Exactly one game_complete event, so the finish is reported once.
		Assert.Single(FirebaseAnalytics.Events, e => e.Name == "game_complete");

		// The game scene has loaded again behind the loading screen, and its level plays the saved one.
		LoadingScreen loading = DataManager.Instance.loadingScreen;
		// Private fields of the loading screen are read through Field.
		Assert.Equal("100%", Field<Text>(loading, "txtProgress").text);
		Assert.False(Field<GameObject>(loading, "loadingPanel").activeSelf);
		// The reload does not leave a second DataManager.
		Assert.Single(Object.FindObjectsOfType<DataManager>());
		GameObject.Find("TapToTurn").SendMessage("OnMouseDown");
		EngineHost.Run(0.6f);
		Assert.True(CharacterLego.Instance.isMove);
		Hit("Finish");
		EngineHost.Run(3f);
		NoException();
		Assert.Equal(2, GameManager.Instance.level);

		Restart();
		// After Restart the level comes from storage, so 2 shows the second win was saved.
		Assert.Equal(2, Data.level);
	}

	[Fact]
	public void TheCarrotIsPulledCaughtAndShotAtTheLegoEnemies()
	{
		StartWithSound();
		UIControl.Instance.Game_Start();
		CharacterLego.Instance.Character_Hammer();
		Model.SendMessage("Character_Hammer_Run");
		// After the hammer animation events, the handle pool is hidden.
		Assert.False(ActiveHandlePool.Instance.gameObject.activeSelf);

		GameObject farm = GameObject.Find("LegoCarrot");
		Hit("LegoCarrot");
		// Hitting the carrot stops the run; 1.1 s lets the pull end with the carrot in hand and
		// ShootAround shown.
		Assert.False(CharacterLego.Instance.isMove);
		EngineHost.Run(1.1f);
		Assert.True(Body.transform.Find("Carrot").gameObject.activeSelf);
		Assert.True(ShootAround.Instance.gameObject.activeSelf);
		// Event_End is the animation event that hands back to the run.
		farm.SendMessage("Event_End");
		Assert.True(CharacterLego.Instance.isMove);

		// The carrot falls and is caught.
		var fallen = Object.FindObjectOfType<B_Carrot>();
		float height = fallen.transform.position.y;
		EngineHost.Run(0.2f);
		Assert.True(fallen.transform.position.y < height);
		// The catch is delivered from the carrot's side, with the body's collider as the other
		// party; it counts one carrot hit.
		EngineHost.Trigger(fallen.gameObject, Body.GetComponent<Collider>());
		Assert.Equal(1, GameManager.Instance.nCarrotHit);

		Model.SendMessage("Character_Shoot");
		// The first shoot event hides the carrot patch; Shoot_End then downs every enemy and
		// starts the fireworks.
		Assert.False(farm.activeSelf);
		Model.SendMessage("Character_Shoot_End");
		EngineHost.Run(0.2f);
		NoException();
		Assert.All(CreatLego.Instance.listLegoEnemies, enemy => Assert.False(enemy.gameObject.activeSelf));
		Assert.True(FireWorkManager.Instance.fireWorks.activeSelf);
		foreach (string clip in new[] { "Get_Hammer_Start", "Get_Hammer_Run", "Get_Hammer_Finish", "NhoCuCarrot", "Lego_Shoot", "Fx_Fireworks" })
		{
			// The clip name is the failure message, so a miss names the clip.
			Assert.True(Played(clip), clip);
		}
	}

	[Fact]
	public void TheShootPhaseEndsOnlyWhenEveryEnemyIsDown()
	{
		Start();
		UIControl.Instance.Game_Start();
		Hit("LegoCarrot");
		EngineHost.Run(1.1f);
		LegoEnemy standing = CreatLego.Instance.listLegoEnemies[0];
		// An enemy's typeLego decides whether a volley downs it: with 1 it stays up and the phase
		// goes on.
		standing.typeLego = 1;
		Model.SendMessage("Character_Shoot");
		Model.SendMessage("Character_Shoot_End");
		EngineHost.Run(0.2f);
		Assert.True(standing.gameObject.activeSelf);
		Assert.False(FireWorkManager.Instance.fireWorks.activeSelf);

		// With 3 the same volley downs it and the fireworks start.
		standing.typeLego = 3;
		Model.SendMessage("Character_Shoot");
		Model.SendMessage("Character_Shoot_End");
		EngineHost.Run(0.2f);
		NoException();
		Assert.Equal(0, FireWorkManager.Instance.Count);
		Assert.True(FireWorkManager.Instance.fireWorks.activeSelf);
	}

	[Fact]
	public void TheLeverIsPulledOnTheRunAndThePortalTeleports()
	{
		StartWithSound();
		UIControl.Instance.Game_Start();
		Transform target = GameObject.Find("LegoCanGat").transform.Find("transTarget");
		Hit("LegoCanGat");
		EngineHost.Run(0.6f);
		// 0.6 s lifts the target to a local height of 2, to two decimals.
		Assert.Equal(2f, target.localPosition.y, 2);
		Assert.True(Played("CanGat"));
		GameObject.Find("LegoCanGat").SendMessage("Event_End");

		Hit("LegoPortal");
		Assert.False(CharacterLego.Instance.isMove);
		// Waits up to 60 frames for the portal to hand the run back, rather than a fixed time.
		for (int frame = 0; frame < 60 && !CharacterLego.Instance.isMove; frame++)
		{
			EngineHost.Frame();
		}
		NoException();
		Assert.True(CharacterLego.Instance.isMove);
		// The body ends within 0.5 units of the portal's Out point.
		Assert.True(Vector3.Distance(GameObject.Find("Out").transform.position, Body.transform.position) < 0.5f);
	}
}
