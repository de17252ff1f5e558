using UnityEngine;
using Xunit;

/// <summary>The video recording mode: its pickers, the video camera and the skins shown in turn.</summary>
public class VideoTests : GameTest
{
	static Texture Skin(string name) => StartScene.Art<Texture>("Skins/" + name);

	static Video_Skin_Item[] Items(GameObject picker)
	{
		var items = new Video_Skin_Item[3];
		for (int i = 0; i < items.Length; i++)
		{
			items[i] = StartScene.Add<Video_Skin_Item>(StartScene.Make("Item" + i, picker, true));
			StartScene.Wire(items[i]);
		}
		return items;
	}

	static void Tap()
	{
		EngineHost.Mouse(new Vector3(540f, 900f, 0f), true);
		EngineHost.Frame();
		EngineHost.Mouse(new Vector3(540f, 900f, 0f), false);
		EngineHost.Frame();
	}

	[Fact]
	public void ThePickersDressThePlayerAndTheCameraFollowsAtItsVideoView()
	{
		Start();
		InputMove player = InputMove.instance;
		var skins = StartScene.Panel<Video_Skin>(new GameObject("Canvas_Video"), "Video_Skin");
		skins.listSkin = new[] { Skin("A"), Skin("B"), Skin("C") };
		skins.listItem = Items(skins.gameObject);
		skins.Button_Open();
		Assert.True(skins.panel.activeSelf);
		Assert.False(skins.btn_Letgo.activeSelf || skins.hand.activeSelf);
		skins.Button_Pick(1);
		Assert.Same(skins.listSkin[1], Field<Material>(player, "matPlayer").mainTexture);
		Assert.Equal(new[] { false, true, false }, System.Array.ConvertAll(skins.listItem, x => x.objPick.activeSelf));
		skins.Button_Close();
		Assert.False(skins.panel.activeSelf);
		Assert.True(skins.btn_Letgo.activeSelf && skins.hand.activeSelf);

		var weapons = StartScene.Panel<Video_Weapon>(new GameObject("Canvas_Weapon"), "Video_Weapon");
		weapons.listItem = Items(weapons.gameObject);
		weapons.Button_Pick(2);
		Assert.Equal(DataManager.Instance.weapons[2].obj.name + "(Clone)", player.weapons_Current.name);
		Assert.Same(player.obj_RHand, player.weapons_Current.transform.parent);
		Assert.True(weapons.listItem[2].objPick.activeSelf && !weapons.listItem[0].objPick.activeSelf);

		// The video view holds through the game's own views (tap to start sets the run view) until it is switched off.
		CameraManager rig = CameraManager.instance;
		rig.distanceVideo = new Vector3(3f, 2f, -4f);
		rig.rotaVideo = new Vector3(10f, -30f, 0f);
		rig.speedVideo = 60f;
		rig.VideoRecord_ON();
		GameManager.Instance.Button_TapToStart();
		EngineHost.Run(0.2f);
		Assert.True(Vector3.Distance(rig.player.position + rig.distanceVideo, rig.transform.position) < 0.5f);
		Assert.True(Quaternion.Angle(Quaternion.Euler(rig.rotaVideo), rig.transform.rotation) < 1f);
		rig.VideoRecord_OFF();
		EngineHost.Run(2f);
		// Back at the run distance (0, 6, -8), lagging behind the runner at the run speed.
		Vector3 cam = rig.transform.position - rig.player.position;
		Assert.InRange(cam.x, -0.5f, 0.5f);
		Assert.InRange(cam.y, 5.5f, 6.5f);
		NoException();
	}

	[Fact]
	public void RecordingShowsTheSkinsInTurn()
	{
		Start();
		// VideoRecord: each tap the next skin of its list, the first again after the last.
		Material mat = Field<Material>(InputMove.instance, "matPlayer");
		var record = StartScene.Add<VideoRecord>(StartScene.Make("VideoRecord", null));
		EngineHost.SetField(record, "skin", new System.Collections.Generic.List<Texture> { Skin("A"), Skin("B") });
		EngineHost.SetField(record, "matPlayer", mat);
		record.gameObject.SetActive(true);
		EngineHost.Frame();
		Assert.Same(Skin("A"), mat.mainTexture);
		Tap();
		Assert.Same(Skin("B"), mat.mainTexture);
		Tap();
		Assert.Same(Skin("A"), mat.mainTexture);

		// A recorded run (isVideo) wears the next of the player's skins at each level.
		InputMove.instance.isVideo = true;
		EngineHost.SetField(InputMove.instance, "texturePlayer", DataManager.Instance.skins.GetRange(1, 2));
		GameManager.Instance.Show_Game_Start();
		Assert.Same(DataManager.Instance.skins[1].texture, mat.mainTexture);
		GameManager.Instance.Level_Next();
		Assert.Same(DataManager.Instance.skins[2].texture, mat.mainTexture);
		GameManager.Instance.Level_Next();
		Assert.Same(DataManager.Instance.skins[1].texture, mat.mainTexture);
		NoException();
	}
}
