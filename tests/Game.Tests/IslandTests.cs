/*
 * Exercises the island screens: building items with gold and saving them, an animal that walks and
 * offers gold to claim, the catapult attack on an enemy island with its ad and end screen, and the
 * minigame spinner locked by level. Mine and Enemy reach UI_Build's private island fields. Long
 * steps are covered by running engine time, such as 4 seconds per build.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class IslandTests : GameTest
{
	MyIsland Mine => Field<MyIsland>(UI_Build.Instance, "myIsland");
	EnemyIsland Enemy => Field<EnemyIsland>(UI_Build.Instance, "enemyIsland");

	[Fact]
	public void TheBuildButtonPaysBuildsAndSavesTheNextItemAndTheCameraComesBack()
	{
		Start();
		UI_Build.Instance.Button_Build_Show();
		// A build costs 500 of the starting 1000 gold and puts the game in build mode until it
		// finishes.
		Assert.Equal(500, Data.gold);
		Assert.True(GameManager.Instance.IsBuild);
		// Four seconds let the build finish: the item is saved, build mode ends and the camera
		// returns to its home follow point.
		EngineHost.Run(4f);
		Assert.Single(Data.island);
		Assert.Equal(ID.House_1, Data.island[0].group[0].id);
		Assert.Equal(25, Data.BuildComplete_Get().ratio);
		Assert.Equal("Island/House_1(Clone)", Field<Transform>(Mine.items[0], "transHouse").GetChild(0).name);
		Assert.False(GameManager.Instance.IsBuild);
		Assert.Equal(GameState.Home, GameManager.Instance.GameState);
		Assert.Equal(CameraManager.instance.cam_Follow_2.position, CameraManager.instance.transform.position);

		Restart();
		Assert.Equal("Island/House_1(Clone)", Field<Transform>(Mine.items[0], "transHouse").GetChild(0).name);
		Data.gold = 499;
		// One gold short, the button neither charges nor builds.
		UI_Build.Instance.Button_Build_Show();
		EngineHost.Run(4f);
		Assert.Equal(499, Data.gold);
		Assert.Single(Data.island);
		NoException();
	}

	[Fact]
	public void TheAnimalWalksShowsItsGoldAndWalksAgainWhenClaimed()
	{
		// The 1500 gold pays for three builds; the third item is the chicken, whose walker was
		// hidden until then.
		Start(1.5f);
		var walker = Field<AnimalMove>(Mine.items[1], "animalMove");
		var bubble = Field<GameObject>(walker, "bubbleGold");
		Assert.False(walker.gameObject.activeInHierarchy);
		Data.gold = 1500;
		for (int i = 0; i < 3; i++)
		{
			UI_Build.Instance.Button_Build_Show();
			EngineHost.Run(4f);
		}
		Assert.Equal(ID.Animal_Chicken, Data.island[2].group[0].id);
		Assert.True(bubble.activeSelf);
		int gold = Data.gold;

		bubble.GetComponentInChildren<BubbleGold>().Button_Claim();
		// Claiming pays 10 gold, hides the bubble and sets the animal walking again; it offers
		// gold again after one more second.
		Assert.Equal(gold + 10, Data.gold);
		EngineHost.Run(0.5f);
		Assert.False(bubble.activeSelf);
		Assert.NotEqual(Vector3.zero, walker.transform.localPosition);
		EngineHost.Run(1f);
		Assert.True(bubble.activeSelf);
		NoException();
	}

	[Fact]
	public void TheCatapultBlowsUpEachTappedTargetAndTheAttackEndsBackHome()
	{
		Start();
		UI_Build.Instance.Button_Build_Attack();
		Assert.True(Enemy.gameObject.activeSelf);
		Assert.Equal(3, Enemy.rocket);
		var houses = Field<Transform>(Enemy, "transHouse");
		var bubbles = Field<List<BubbleChat>>(Enemy, "bubbleAtk");
		var names = new HashSet<string>();
		// Forty redraws are expected to show exactly three different country names, and each draw
		// leaves one enemy house.
		for (int i = 0; i < 40; i++)
		{
			Enemy.Show(true);
			names.Add(Field<Text>(Enemy, "txtCountry").text);
		}
		Assert.Equal(3, names.Count);
		Assert.Equal(1, houses.childCount);

		var target = Field<Transform>(bubbles[0], "transTarget");
		bubbles[0].SendMessage("OnMouseDown");
		EngineHost.Run(0.6f);
		// A target tapped while the catapult shoots is not shot.
		bubbles[1].SendMessage("OnMouseDown");
		Assert.False(bubbles[1].isDead);
		// The catapult's animation events are sent by hand; after Event_AttackEnd the first target
		// is gone and one rocket is spent.
		GameManager.Instance.catapult.SendMessage("Event_Attack");
		EngineHost.Run(1.6f);
		GameManager.Instance.catapult.SendMessage("Event_AttackEnd");
		Assert.False(target.gameObject.activeSelf);
		Assert.Equal(2, Enemy.rocket);
		// Tapping a target that is already destroyed spends nothing.
		bubbles[0].SendMessage("OnMouseDown");
		Assert.Equal(2, Enemy.rocket);

		bubbles[1].SendMessage("OnMouseDown");
		GameManager.Instance.catapult.SendMessage("Event_AttackEnd");
		// The third shot uses the last rocket, so the state turns to AttackAds, yet the ad offer
		// stays hidden at level 0.
		bubbles[2].SendMessage("OnMouseDown");
		Assert.Equal(GameState.AttackAds, GameManager.Instance.GameState);
		Assert.False(Field<GameObject>(Enemy, "AttackContinue").activeSelf);
		CompletePanel complete = UIManager.Ins.completePanel;
		EngineHost.Run(2.5f);
		Assert.True(complete.gameObject.activeSelf);
		// The attack pays 100 like a won level: NoThanks takes it (1000 + 100), and Continue
		// returns home with the level unchanged.
		Assert.Equal("100", complete.txtRewardNormal.text);
		complete.NoThanks();
		Assert.Equal(1100, Data.gold);
		complete.Continue();
		Assert.False(Enemy.gameObject.activeSelf);
		Assert.False(complete.gameObject.activeSelf);
		Assert.Equal(GameState.Home, GameManager.Instance.GameState);
		Assert.True(UIManager.Ins.mainMenu.activeSelf);
		Assert.Equal(0, Data.level);

		UI_Build.Instance.Button_Build_Attack();
		Assert.Equal(1, houses.childCount);
		// A new attack rebuilds the single enemy house to match the shown country, and no >>>>
		// line reaches the log.
		Assert.Equal("Island/House_" + Field<Text>(Enemy, "txtCountry").text + "(Clone)", houses.GetChild(0).name);
		Assert.DoesNotContain(EngineHost.Log, line => line.Contains(">>>>"));
		NoException();
	}

	[Fact]
	public void OutOfTntTheAdAddsTntOncePerLevel()
	{
		Start();
		Data.level = 2;
		UI_Build.Instance.Button_Build_Attack();
		// With one rocket left, a single shot empties it, which at level 2 shows the ad offer.
		Enemy.rocket = 1;
		Field<List<BubbleChat>>(Enemy, "bubbleAtk")[0].Button_Shot();
		Assert.Equal(GameState.AttackAds, GameManager.Instance.GameState);
		Assert.True(Field<GameObject>(Enemy, "AttackContinue").activeSelf);

		MaxSdkManager.ins.isAvailable = false;
		UI_Build.Instance.Button_Ads_Attack();
		Assert.Equal(0, Enemy.rocket);
		MaxSdkManager.ins.isAvailable = true;
		UI_Build.Instance.Button_Ads_Attack();
		Assert.Contains("video TNT", MaxSdkManager.ins.shown);
		// The watched ad leaves 4 rockets and switches to the Boom state; Show_Continue then hides
		// the offer.
		Assert.Equal(4, Enemy.rocket);
		Assert.Equal(GameState.Boom, GameManager.Instance.GameState);
		UI_Build.Instance.Show_Continue();
		Assert.False(Field<GameObject>(Enemy, "AttackContinue").activeSelf);
		NoException();
	}

	[Fact]
	public void TheSpinnerIsLockedBelowLevelFiveAndOpensThePickedModeAtIt()
	{
		Start();
		var spinner = MiniGameManager.Instance;
		spinner.Open_Mode();
		// At data level 0 the spinner is locked and labelled Level 5, and spinning does nothing,
		// so it stays open.
		Assert.True(Field<GameObject>(spinner, "objLock").activeSelf);
		Assert.Equal("Level 5", Field<Text>(spinner, "txtLv").text);
		spinner.Button_Spin();
		EngineHost.Run(0.5f);
		Assert.True(spinner.gameObject.activeSelf);

		Data.level = 3;
		spinner.Open_Mode();
		Assert.True(Field<GameObject>(spinner, "objLock").activeSelf);
		Data.level = 4;
		// Data level 4 is shown as LEVEL 5, the first level at which the spinner opens.
		GameManager.Instance.Show_Game_Start();
		Assert.Equal("LEVEL 5", Field<Text>(GameManager.Instance, "txtLevel").text);
		spinner.Open_Mode();
		Assert.False(Field<GameObject>(spinner, "objLock").activeSelf);
		Assert.True(Field<CanvasGroup>(spinner, "groupSpin").gameObject.activeSelf);
		spinner.Button_Spin();
		// The spun mode's icon stays while the spinner turns, until the mode opens.
		var icon = Field<Image>(spinner, "imgModeCur");
		var spun = icon.sprite;
		// Over 2.4 seconds the icon keeps the spun mode's sprite; afterwards one effect object
		// exists, the spinner has closed and the menu is back.
		for (int i = 0; i < 4; i++)
		{
			EngineHost.Run(0.6f);
			Assert.Same(spun, icon.sprite);
		}
		Assert.Single(Object.FindObjectsOfType<GameObject>(), g => g.name.Contains("Eff"));
		Assert.False(spinner.gameObject.activeSelf);
		Assert.True(UIManager.Ins.mainMenu.activeSelf);
		// The picked minigame's level is loaded in its play mode.
		Assert.NotEqual(PlayMode.Normal, InputMove.instance.mode);

		spinner.gameObject.SetActive(true);
		// A second spin adds a second effect object.
		spinner.Button_Spin();
		EngineHost.Run(0.5f);
		Assert.Equal(2, System.Array.FindAll(Object.FindObjectsOfType<GameObject>(), g => g.name.Contains("Eff")).Length);
		NoException();
	}
}
