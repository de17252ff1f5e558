/*
 * Plays the runner game through its main flows from the test host. These are boot and tutorial,
 * the loading screen, popups, the map for each level and minigame, the gold and wood counters,
 * death with revive or restart, and winning. The helpers read GameManager's private fields so that
 * tests can see which map and theme texture are live. Level numbers in the data start at 0: level
 * 0 shows as LEVEL 1 and loads Map 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>A runner level from boot to its end: tap to start, the map, counters, death and revive or restart, the win.</summary>
public class FlowTests : GameTest
{

	static GameManager Game => GameManager.Instance;
	static InputMove Player => InputMove.instance;
	/// <summary>
	/// The live map is an instantiated copy, so its name ends in (Clone).
	/// </summary>
	static string MapName => Field<GameObject>(Game, "mapCurrent").name;
	static Texture Theme => Field<Material>(Game, "matTheme").mainTexture;

	[Fact]
	public void AFirstRunShowsTheTutorialAndLaterRunsFadeTheLoadingImage()
	{
		Start();
		Assert.True(UIControl.Instance.uiTut.activeSelf);
		Assert.True(Game.panelTapToStart.activeSelf);
		// The movie's jump plays the jump sound and leaves the tutorial to the movie's end.
		SoundController.Instance.OnSound = true;
		GameObject.Find("Movie_Tutorial").SendMessage("Event_Sound_Jump");
		Assert.Contains(EngineHost.Log, line => line.StartsWith("Audio:") && line.Contains("Boss_Jump"));
		Assert.False(UIControl.Instance.uiGameplay.activeSelf);
		GameObject.Find("Movie_Tutorial").SendMessage("Event_End");
		Assert.True(UIControl.Instance.uiGameplay.activeSelf);
		Assert.False(UIControl.Instance.uiGo.activeSelf);

		Game.Button_TapToStart();
		// Starting a run records the tutorial as done in PlayerPrefs, which is why the tutorial is
		// skipped after the restart below.
		Assert.Equal(1, PlayerPrefs.GetInt("Tut", 0));
		Assert.False(UIControl.Instance.uiTut.activeSelf);

		Restart(1f);
		Assert.False(UIControl.Instance.uiTut.activeSelf);
		Assert.False(UIControl.Instance.imgLoading.gameObject.activeSelf);
		// On a later boot the loading image is already hidden and the TrackingComplete flag is
		// set.
		Assert.Equal(1, PlayerPrefs.GetInt("TrackingComplete", 0));
		NoException();
	}

	[Fact]
	public void TheLoadingScreenShowsItsProgressUntilTheSceneIsLoaded()
	{
		Start();
		LoadingScreen loading = DataManager.Instance.loadingScreen;
		GameObject panel = Field<GameObject>(loading, "loadingPanel");
		loading.Show("Island");
		Assert.True(panel.activeSelf);
		// One frame in, the label already shows a percentage; after half a second more the scene
		// is loaded, the label reads 100% and the panel is gone.
		EngineHost.Frame();
		Assert.EndsWith("%", Field<Text>(loading, "txtProgress").text);

		EngineHost.Run(0.5f);
		Assert.Equal("Island", SceneManager.GetActiveScene().name);
		Assert.Equal("100%", Field<Text>(loading, "txtProgress").text);
		Assert.False(panel.activeSelf);
		NoException();
	}

	[Fact]
	public void PopupsOpenAndTheEndOfALevelClosesThem()
	{
		Start();
		UIManager ui = UIManager.Ins;
		ui.ShowInfo("Build a house");
		Assert.True(ui.info.gameObject.activeSelf);
		Assert.Equal("Build a house", ui.info.title.text);
		ui.ShowLose();
		Assert.True(ui.losePanel.gameObject.activeSelf);
		// The main menu hides at once, but the complete panel appears only after a delay of about
		// two seconds.
		ui.ShowComplete();
		Assert.False(ui.mainMenu.activeSelf);
		EngineHost.Run(2.1f);
		Assert.True(ui.completePanel.gameObject.activeSelf);

		ui.HideEndgame();
		Assert.False(ui.info.gameObject.activeSelf);
		Assert.False(ui.losePanel.gameObject.activeSelf);
		Assert.False(ui.completePanel.gameObject.activeSelf);
		NoException();
	}

	[Fact]
	public void AnAttackMarksTheAttackHintAsSeen()
	{
		Start();
		var catapult = StartScene.Add<Catapult>(StartScene.Make("Catapult", null));
		StartScene.Wire(catapult);
		catapult.gameObject.SetActive(true);
		Game.catapult = catapult;
		var bubble = StartScene.Add<BubbleChat>(StartScene.Make("Bubble", null));
		StartScene.Wire(bubble);
		bubble.gameObject.SetActive(true);

		bubble.SendMessage("OnMouseDown");
		bubble.Show_Building();
		// After the tap the hint counts as seen, so Show_Building opens no info popup.
		Assert.False(UIManager.Ins.info.gameObject.activeSelf);

		// Deleting that PlayerPrefs key makes the hint unseen again, so the popup returns.
		PlayerPrefs.DeleteKey("check_goi_y_attack_something");
		bubble.Show_Building();
		Assert.True(UIManager.Ins.info.gameObject.activeSelf);
		NoException();
	}

	[Fact]
	public void TapToStartRunsTheLevelsMapWithThePlayersModeAndSpeed()
	{
		Start();
		Assert.Equal("Map 1(Clone)", MapName);
		// Before the run the camera sits at the gameplay anchor plus the start offset.
		Assert.Equal(Field<Transform>(Game, "transGameplay").position + CameraManager.instance.distanceStart, CameraManager.instance.transform.position);

		Game.Button_TapToStart();
		Assert.True(Player.isStartGame());
		Assert.Equal(PlayMode.Normal, Player.mode);
		// Level 0 in normal mode runs at speed 9 on the grass texture.
		Assert.Equal(9f, Player.speed);
		Assert.Same(Field<Texture>(Game, "textureGrass"), Theme);
		Assert.True(Game.panelGameplay.activeSelf);
		Assert.False(Game.panelTapToStart.activeSelf);
		NoException();
	}

	[Fact]
	public void EachLevelHasItsMap()
	{
		Start();
		Game.level = 1;
		Game.Show_Game_Start();
		Assert.Equal("Map 2(Clone)", MapName);

		// Level 4 uses the bonus map and the stone texture.
		Game.level = 4;
		Game.Show_Game_Start();
		Assert.Equal("Map Bonus(Clone)", MapName);
		Assert.Same(Field<Texture>(Game, "textureStone"), Theme);

		Game.level = 7;
		// For level 7 only the prefix of the map name is fixed, and it must not be the swimming
		// map, which minigame 1 loads.
		Game.Show_Game_Start();
		Assert.StartsWith("Map ", MapName);
		Assert.DoesNotContain("Swimming", MapName);

		Game.Show_Game_Start(isMinigame: true, gameminiId: 1);
		Assert.StartsWith("Map Swimming", MapName);
		Assert.Equal(PlayMode.Swimning, Player.mode);
		Assert.Same(Field<Texture>(Game, "textureSand"), Theme);
		// The swimming player runs slower than GetSpeed(0), and GetSpeed grows from 0 to 3.
		Assert.True(Player.speed < Game.GetSpeed(0) && Game.GetSpeed(0) < Game.GetSpeed(3));
		NoException();
	}

	[Fact]
	public void CountersAddTheirValueShowItAndBump()
	{
		Start();
		Assert.Equal("1000", Field<Text>(Game, "txtGold").text);
		Assert.Equal("1000", Field<Text>(UIControl.Instance, "txtGold").text);
		Game.Update_Gold(50);
		Assert.Equal(1050, Data.gold);
		Assert.Equal("1050", Field<Text>(Game, "txtGold").text);
		Assert.Equal("1050", Field<Text>(UIControl.Instance, "txtGold").text);
		// Both gold labels show the shared value, and the counter plays its bump animation.
		Assert.True(Field<Animation>(Game, "animGold").isPlaying);

		UIControl.Instance.Update_Gold(10);
		// UIControl's change lands in the same gold value: 1050 + 10 = 1060.
		Assert.Equal(1060, Game.valueGold);
		Assert.True(Field<Animation>(UIControl.Instance, "animGold").isPlaying);

		Game.Update_Wood(3);
		Assert.Equal("3", Field<Text>(Game, "txtWood").text);
		Assert.True(Field<Animation>(Game, "animWood").isPlaying);
		Game.Update_Block(2);
		Assert.Equal(2, Game.blockValue);
		NoException();
	}

	[Fact]
	public void ADeathOffersARevivingAdAndThePlayerRunsOn()
	{
		Start();
		Game.Button_TapToStart();
		Player.transform.position = new Vector3(0, 0, 40);
		Player.Character_Die();
		LosePanel lose = UIManager.Ins.losePanel;
		Assert.True(lose.gameObject.activeSelf);
		Assert.False(Player.isStartGame());
		// After 2.1 seconds the revive countdown reads 3.
		EngineHost.Run(2.1f);
		Assert.Equal("3", lose.cooldownTxt.text);

		// With no ad available, Revive does nothing and the panel stays open.
		MaxSdkManager.ins.isAvailable = false;
		lose.Revive();
		Assert.True(lose.gameObject.activeSelf);

		MaxSdkManager.ins.isAvailable = true;
		lose.Revive();
		Assert.Contains("video revive", MaxSdkManager.ins.shown);
		Assert.False(lose.gameObject.activeSelf);
		EngineHost.Run(1.1f);
		Assert.True(Player.isStartGame());
		Assert.False(Player.isEndGame);
		// The runner resumes near where it died (z 40), not at the start.
		Assert.InRange(Player.transform.position.z, 40f, 45f);
		NoException();
	}

	[Fact]
	public void ARestartAfterTheCountdownPutsThePlayerBackAtTheStartOfTheSameMap()
	{
		Start();
		Game.level = 7;
		Game.Show_Game_Start(isMinigame: true, gameminiId: 1);
		string map = MapName;
		Game.Button_TapToStart();
		Player.transform.position = new Vector3(0, 0, 40);
		Game.Update_Wood(4);
		Player.Character_Die();
		LosePanel lose = UIManager.Ins.losePanel;
		// 5.1 seconds is past the countdown, so only the restart button remains.
		EngineHost.Run(5.1f);
		Assert.False(lose.BtnRevive.gameObject.activeSelf);
		Assert.True(lose.resetBtn.activeSelf);

		// Restart keeps the level (7), the map and the swimming mode, but resets position, wood
		// and the started state.
		lose.Restart();
		Assert.False(lose.gameObject.activeSelf);
		Assert.Equal(map, MapName);
		Assert.Equal(PlayMode.Swimning, Player.mode);
		Assert.Equal(0, Player.transform.position.z);
		Assert.Equal(0, Game.valueWood);
		Assert.False(Player.isStartGame());
		Assert.True(Game.panelTapToStart.activeSelf);
		Assert.Equal(7, Game.level);
		NoException();
	}

	[Fact]
	public void AWonLevelPaysItsRewardAndTheNextLevelStarts()
	{
		Start();
		// A dance bought earlier is the saved equipped one.
		Data.dance.curType = Dance_Type.Win2;
		Game.Button_TapToStart();
		EngineHost.Run(0.5f);
		RunIntoTheFinishLine();
		float z = Player.transform.position.z;
		CompletePanel complete = UIManager.Ins.completePanel;
		EngineHost.Run(2.1f);
		Assert.True(complete.gameObject.activeSelf);
		// The runner stops at the line and plays its equipped dance.
		Assert.Equal(z, Player.transform.position.z);
		Assert.True(Field<Animator>(Player, "anim").GetCurrentAnimatorStateInfo(0).IsName("Win2"));
		// Level 1 (data level 0) pays 100; NoThanks takes the plain reward, so gold goes from 1000
		// to 1100.
		Assert.Equal("100", complete.txtRewardNormal.text);
		Assert.Equal("LEVEL 1", complete.txtLevel.text);

		complete.NoThanks();
		Assert.Equal(1100, Data.gold);
		Assert.True(complete.continueBtn.activeSelf);
		complete.Continue();
		Assert.Equal(1, Data.level);
		Assert.False(complete.gameObject.activeSelf);
		Assert.Equal("Map 2(Clone)", MapName);
		Assert.True(UIManager.Ins.unlockPanel.gameObject.activeSelf);

		Game.Button_TapToStart();
		RunIntoTheFinishLine();
		EngineHost.Run(2.5f);
		// Rolling plays the x_reward ad and pays the second level's 150 times the multiplier under
		// the pointer where it stops.
		complete.OnRollClick();
		EngineHost.Run(0.5f);
		int multiple = complete.GetMultiply(complete.IPoint.localPosition.x);
		Assert.Contains("video x_reward", MaxSdkManager.ins.shown);
		Assert.Equal(1100 + 150 * multiple, Data.gold);
		NoException();
	}

	[Fact]
	public void ThePointerPaysMoreNearTheMiddleOfTheBar()
	{
		Start();
		CompletePanel complete = UIManager.Ins.completePanel;
		// The multiplier falls with distance from the middle of the bar, on either side: 0 gives
		// 5, 0.4 r gives 4, 0.7 r gives 3 and r gives 2, where r is CompletePanel.r.
		Assert.Equal(5, complete.GetMultiply(0));
		Assert.Equal(4, complete.GetMultiply(-complete.r * 0.4f));
		Assert.Equal(3, complete.GetMultiply(complete.r * 0.7f));
		Assert.Equal(2, complete.GetMultiply(complete.r));
	}

	[Fact]
	public void ALegoLevelCompletedPaysTheNextLevelsGoldRate()
	{
		Start();
		// Completing from UIControl moves to data level 1 and pays 150, the second level's rate,
		// so gold goes from 1000 to 1150; the main menu returns after 2.1 seconds.
		UIControl.Instance.Game_Complete();
		Assert.Equal(1, Data.level);
		Assert.Equal(1150, Data.gold);
		Assert.True(UIControl.Instance.uiComplete.activeSelf);
		EngineHost.Run(2.1f);
		Assert.True(UIManager.Ins.mainMenu.activeSelf);
		NoException();
	}
}
