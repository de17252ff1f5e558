using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The engine's part of a start: the objects the game's first scene holds, with the inspector values they read.
/// Art is blank placeholders; the catalogs are plain rows.
/// </summary>
public static partial class StartScene
{
	/// <summary>
	/// Builds the start objects inactive, sets their inspector values, then activates them in the scene's order
	/// (Awake and OnEnable run then; Start runs on the first frame). A scene load builds them again, as the scene file would.
	/// </summary>
	public static void Build()
	{
		EngineHost.SceneBuilder = Build;
		var roots = new List<GameObject>();
		GameObject Root(string name) { var go = Make(name, null); roots.Add(go); return go; }

		var data = Add<DataManager>(Root("DataManager"));
		Catalog(data);
		// The loading screen DataManager keeps across scene loads, its panel hidden until a load shows it.
		data.loadingScreen = Add<LoadingScreen>(Make("LoadingScreen", data.gameObject, true));
		EngineHost.SetField(data.loadingScreen, "loadingPanel", Make("LoadingPanel", data.loadingScreen.gameObject));
		Wire(data.loadingScreen);

		var lego = Add<LegoData>(Root("LegoData"));
		foreach (EnumHat hat in Enum.GetValues(typeof(EnumHat)))
		{
			lego.hats.Add(new HatData { id = hat, priceGold = 200, priceAds = 3, spr = Art<Sprite>("Hats/" + hat) });
		}

		var sound = Root("SoundController");
		var controller = Add<SoundController>(sound);
		controller.BackgroundSound = sound.AddComponent<AudioSource>();
		controller.BackgroundSound.clip = Art<AudioClip>("Sounds/BackgroundSound");
		controller.SoundFx = sound.AddComponent<AudioSource>();
		controller.LoopSound.Add(sound.AddComponent<AudioSource>());

		var game = Add<GameManager>(Root("GameManager"));

		var canvas = Root("Canvas");
		var ui = Add<UIManager>(canvas);
		ui.losePanel = Panel<LosePanel>(canvas, "LosePanel");
		ui.SettingPopup = Panel<SettingPopup>(canvas, "SettingPopup");
		ui.completePanel = Panel<CompletePanel>(canvas, "CompletePanel");
		ui.unlockPanel = Panel<UnlockPanel>(canvas, "UnlockPanel");
		ui.claimPanel = Panel<ClaimOutfitPanel>(canvas, "ClaimOutfitPanel");
		ui.chestPanel = Panel<ChestController>(canvas, "ChestPanel");
		ui.info = Panel<WarningPopup>(canvas, "InfoPopup");
		ui.warning = Panel<WarningPopup>(canvas, "WarningPopup");
		ui.rate = Panel<RatePopup>(canvas, "RatePopup");
		Wire(ui);
		var hud = Add<UIControl>(canvas);
		hud.LevelComplete_GoldRate.AddRange(new[] { 100, 150, 200, 250, 300 });
		Wire(hud);
		Wire(game);

		Add<FirebaseManager>(Root("FirebaseManager"));
		Add<NotificationManager>(Root("NotificationManager"));
		Add<MobileNotificationManager>(Root("MobileNotificationManager"));
		Add<IapServices>(Root("IapServices"));
		Add<LegoGameManager>(Root("LegoGameManager"));
		Add<PoolingSystem>(Root("PoolingSystem"));

		// The parts of the scene each area of the game adds (StartScene.<Area>.cs).
		Save(roots, canvas);
		Runner(roots, canvas);
		Flow(roots, canvas);
		Enemies(roots, canvas);
		Lego(roots, canvas);
		Shops(roots, canvas);
		Chests(roots, canvas);
		Island(roots, canvas);

		foreach (var root in roots)
		{
			root.SetActive(true);
		}
	}

	static partial void Save(List<GameObject> roots, GameObject canvas);
	static partial void Flow(List<GameObject> roots, GameObject canvas);
	static partial void Runner(List<GameObject> roots, GameObject canvas);
	static partial void Enemies(List<GameObject> roots, GameObject canvas);
	static partial void Lego(List<GameObject> roots, GameObject canvas);
	static partial void Shops(List<GameObject> roots, GameObject canvas);
	static partial void Chests(List<GameObject> roots, GameObject canvas);
	static partial void Island(List<GameObject> roots, GameObject canvas);

	/// <summary>The catalogs DataManager reads: every skin, weapon and dance, the upgrade tables and the island prefabs.</summary>
	static void Catalog(DataManager data)
	{
		int i = 0;
		foreach (Skin_Type type in Enum.GetValues(typeof(Skin_Type)))
		{
			// The chests' free skins: the last two before None.
			data.skins.Add(new PlayerSkin { skinType = type, cost = 100 * i++, IsHasFreeNormal = type == Skin_Type.skin35 || type == Skin_Type.skin36, texture = Art<Texture>("Skins/" + type), sprAvatar = Art<Sprite>("Skins/" + type), namePrefab = type.ToString() });
		}
		i = 0;
		foreach (Weapon_Type type in Enum.GetValues(typeof(Weapon_Type)))
		{
			data.weapons.Add(new PlayerWeapon { type = type, price = 100 * i++, obj = Model("Weapons/" + type), sprAvatar = Art<Sprite>("Weapons/" + type), nameprefab = type.ToString() });
		}
		i = 0;
		foreach (Dance_Type type in Enum.GetValues(typeof(Dance_Type)))
		{
			data.dances.Add(new PlayerDance { type = type, price = 100 * i++, obj = Model("Dances/" + type), sprAvatar = Art<Sprite>("Dances/" + type), namePrefab = type.ToString() });
		}
		for (int level = 0; level < 10; level++)
		{
			var weapon = ScriptableObject.CreateInstance<DataUpgradeWeapon>();
			weapon.costNextLevel = 100 * (level + 1);
			weapon.sprite_Weapon = Art<Sprite>("Upgrade/Weapon" + level);
			data.listWeapon.Add(weapon);
			var earning = ScriptableObject.CreateInstance<DataUpgradeEarning>();
			earning.costNextLevel = 150 * (level + 1);
			data.listEarning.Add(earning);
		}
		data.prefabsBuild = ScriptableObject.CreateInstance<PrefabScriptable>();
		data.prefabsBuild.prefabs = new List<Prefab>();
		foreach (ID id in Enum.GetValues(typeof(ID)))
		{
			data.prefabsBuild.prefabs.Add(new Prefab { id = id, prefab = Model("Island/" + id), icon = Art<Sprite>("Island/" + id) });
		}
	}

	/// <summary>A new inactive GameObject under parent (a root when parent is null).</summary>
	public static GameObject Make(string name, GameObject parent, bool active = false)
	{
		var go = new GameObject(name);
		go.SetActive(active);
		if (parent != null)
		{
			go.transform.SetParent(parent.transform, false);
		}
		return go;
	}

	public static T Add<T>(GameObject go) where T : Component => go.AddComponent<T>();

	/// <summary>The T on one of the start objects.</summary>
	static T Find<T>(List<GameObject> roots) where T : Component => roots.Find(r => r.GetComponent<T>() != null).GetComponent<T>();

	/// <summary>A popup or panel: a hidden child holding T, its engine fields filled.</summary>
	public static T Panel<T>(GameObject parent, string name) where T : Component
	{
		var panel = Add<T>(Make(name, parent));
		Wire(panel);
		return panel;
	}

	/// <summary>Blank art from Resources.</summary>
	public static T Art<T>(string path) where T : UnityEngine.Object => Resources.Load<T>(path);

	/// <summary>A blank model: a prefab asset with nothing but its name.</summary>
	public static GameObject Model(string name) => EngineHost.Asset(new GameObject(name));

	/// <summary>
	/// What the scene's author drags into the inspector for UI and effects: each null field of an engine type
	/// (GameObject, Transform, Text, Image, Button, Animator, Animation, AudioSource…) gets a child object holding it,
	/// each art field a blank placeholder, each sound a placeholder clip. Fields of the game's own types are left
	/// to the builder.
	/// </summary>
	public static void Wire(Component owner)
	{
		for (var type = owner.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
		{
			foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (field.IsInitOnly || !(field.IsPublic || field.IsDefined(typeof(SerializeField), false)))
				{
					continue;
				}
				object value = field.GetValue(owner);
				Type ft = field.FieldType;
				if (ft == typeof(SoundInfor))
				{
					var infor = (SoundInfor)value ?? new SoundInfor();
					if (infor.Clip == null)
					{
						infor.Clip = Art<AudioClip>("Sounds/" + field.Name);
						infor.Volume = 1f;
					}
					field.SetValue(owner, infor);
				}
				else if (value is UnityEngine.Object obj && obj != null)
				{
					continue;
				}
				else if (ft == typeof(Sprite) || ft == typeof(Texture) || ft == typeof(AudioClip) || ft == typeof(Material))
				{
					field.SetValue(owner, Resources.Load("Art/" + field.Name, ft));
				}
				else if (ft == typeof(GameObject))
				{
					field.SetValue(owner, Make(field.Name, owner.gameObject, true));
				}
				else if (ft == typeof(Transform))
				{
					field.SetValue(owner, Make(field.Name, owner.gameObject, true).transform);
				}
				else if (typeof(Component).IsAssignableFrom(ft) && ft.Assembly == typeof(GameObject).Assembly && !ft.IsAbstract)
				{
					field.SetValue(owner, Make(field.Name, owner.gameObject, true).AddComponent(ft));
				}
			}
		}
	}
}
