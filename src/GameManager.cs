using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class GameManager : MonoBehaviour
{
	private void Awake()
	{
		GameManager.Instance = this;
		this.Data2_Load();
	}

	private void Update()
	{
	}

	public void Button_TapToStart()
	{
		UIControl.Instance.Button_TapToStart();
		UIControl.Instance.uiTut.SetActive(false);
		this.panelTapToStart.SetActive(false);
		UIManager.Ins.ShowHome(false);
		this.Gameplay_Show(true);
		InputMove.instance.Game_Start();
		CameraManager.instance.Show_RunGame();
		FirebaseManager.Instance.Event_Level_Start(this.level + 1, DataManager.Instance.playerData.gold);
	}

	public void Emoji_Show()
	{
		this.emoji.gameObject.SetActive(true);
	}

	/// <summary>
	/// Omitting the argument passes 0, so a bare call refreshes the counter without changing its
	/// value.
	/// </summary>
	public void Update_Gold(int _value = 0)
	{
		DataManager.Instance.playerData.gold += _value;
		this.Show_Gold_Update();
		if (_value > 0)
		{
			this.animGold.Stop();
			this.animGold.Play();
			FirebaseManager.Instance.Event_Earn_Virtual_Currency(_value, "level");
		}
	}

	public void Update_Wood(int _value = 0)
	{
		this.valueWood += _value;
		this.txtWood.text = this.valueWood.ToString();
		if (_value > 0)
		{
			this.animWood.Stop();
			this.animWood.Play();
		}
	}

	public void Update_Block(int _value = 0)
	{
		this.blockValue += _value;
	}

	/// <summary>
	/// After a won level: the next level starts, and the outfit progress (or the weapon offer, or with three keys the chest room) shows over it.
	/// </summary>
	public void Button_Continue()
	{
		this.Level_Next();
		UIManager.Ins.ShowUnlockPanel();
	}

	public void Level_Next()
	{
		this.NextLevel();
		this.Show_Game_Start();
	}

	/// <summary>
	/// A won level: the complete panel offers the level's gold rate (UIControl.LevelComplete_GoldRate).
	/// </summary>
	public void Show_Game_End()
	{
		List<int> rate = UIControl.Instance.LevelComplete_GoldRate.ConvertAll(DataManager.Instance.EarningReward);
		this.Gameplay_Show(false);
		CameraManager.instance.Show_EndGame();
		UIManager.Ins.completePanel.Init(true, DataManager.Instance.playerData.BuildComplete_Get()?.ratio ?? 0, rate[this.level % rate.Count]);
		UIManager.Ins.ShowComplete();
		FirebaseManager.Instance.Event_Level_Complete(this.level + 1, (int)Time.timeSinceLevelLoad);
	}

	/// <summary>
	/// With no arguments this is a first start of the normal game: not a restart, not a minigame,
	/// mini id 0. Levels in the map list play in order, later ones and minigames take a random map
	/// of their mode, every fifth level is the bonus map, and a restart keeps the map and mode.
	/// </summary>
	public void Show_Game_Start(bool isRestart = false, bool isMinigame = false, int gameminiId = 0, string mapname = "")
	{
		PlayMode mode = isRestart ? InputMove.instance.mode : this.GetMode(gameminiId);
		List<GameObject> maps = (mode == PlayMode.Swimning) ? this.map_swimming : this.map;
		if (!isRestart)
		{
			this.isBonus = !isMinigame && this.level % 5 == 4;
			this._oldMap = (isMinigame || this.level >= maps.Count) ? UnityEngine.Random.Range(0, maps.Count) : this.level;
		}
		if (this.mapCurrent != null)
		{
			UnityEngine.Object.Destroy(this.mapCurrent);
		}
		this.mapCurrent = UnityEngine.Object.Instantiate<GameObject>((mapname != "") ? maps.Find((GameObject x) => x.name == mapname) : (this.isBonus ? this.mapBonus : maps[this._oldMap]), this.transGameplay);
		this.matTheme.mainTexture = this.isBonus ? this.textureStone : ((mode == PlayMode.Swimning) ? this.textureSand : this.textureGrass);
		this.Update_Wood(-this.valueWood);
		this.txtLevel.text = "LEVEL " + (this.level + 1).ToString();
		InputMove.instance.transform.position = this.transGameplay.position;
		InputMove.instance.SetPlayer(mode, this.GetSpeed((int)mode));
		CameraManager.instance.Show_StartGame();
		UIManager.Ins.HideEndgame();
		UIManager.Ins.ShowHome(true);
		this.Gameplay_Show(false);
		this.panelTapToStart.SetActive(true);
	}

	/// <summary>
	/// The minigame id is the mode's number (1 swimming, 2 run and hit, 3 fly); 0 is the normal game.
	/// </summary>
	public PlayMode GetMode(int id)
	{
		return (PlayMode)id;
	}

	/// <summary>
	/// Boots into the first level behind the home screen: the tutorial on a first run, else the
	/// loading image fades out.
	/// </summary>
	private void Start()
	{
		this.Update_Gold();
		this.Show_Game_Start();
		if (PlayerPrefs.GetInt("Tut", 0) == 0)
		{
			UIControl.Instance.Game_Tut();
		}
		else
		{
			UIControl.Instance.Loading_Hide();
		}
	}

	/// <summary>
	/// The run speed of a mode: swimming is slower and flying faster than running.
	/// </summary>
	public float GetSpeed(int id)
	{
		PlayMode mode = this.GetMode(id);
		return (mode == PlayMode.Swimning) ? 6f : ((mode == PlayMode.Fly) ? 12f : 9f);
	}

	public void Show_Gold_Update()
	{
		this.txtGold.text = this.txtGoldPlayer.text = this.valueGold.ToString();
		UIControl.Instance.Update_Gold(0);
	}

	public void Gameplay_Show(bool _active)
	{
		this.panelGameplay.SetActive(_active);
	}

	public void Buy_NO_ADS()
	{
		IapServices.me.BuyIAP(G.NO_ADS, this.BuyNoAdsComplete, this.BuyNoAdsFail);
	}

	/// <summary>
	/// Paid: the no-ads flag (the one the ad calls read) is kept and the banner goes.
	/// </summary>
	public void BuyNoAdsComplete()
	{
		DataManager.Instance.playerData.isNoAds = true;
		DataManager.Instance.Game_Save();
		MaxSdkManager.ins.HideBanner();
	}

	public void BuyNoAdsFail()
	{
		UIManager.Ins.ShowWarning("Purchase failed!");
	}

	public void Restore()
	{
		IapServices.me.RestorePurchases(this.BuyNoAdsComplete);
	}

	public void Screen_AttackBoss(Action _action)
	{
		// The attack-boss screen shows for a moment, then the boss phase goes on.
		this.screenAtkBoss.SetActive(true);
		DOVirtual.DelayedCall(1f, delegate
		{
			this.screenAtkBoss.SetActive(false);
			_action?.Invoke();
		});
	}

	public void Show_TextOnScene(bool _b)
	{
		UIManager.Ins.txtOnScene.gameObject.SetActive(_b);
	}

	/// <summary>
	/// Static, so it holds a single GameManager shared by every caller.
	/// </summary>
	public static GameManager Instance;

	public GameObject panelTapToStart;

	public GameObject panelGameplay;

	public GameObject uiGold;

	public Emoji emoji;

	[SerializeField]
	private Text txtGold;

	[SerializeField]
	private Text txtWood;

	[SerializeField]
	private Text txtLevel;

	[SerializeField]
	private Text txtGoldPlayer;

	[SerializeField]
	private GameObject uiKey;

	public int valueGold => DataManager.Instance.playerData.gold;

	public int valueWood;

	public int blockValue;

	[SerializeField]
	private List<GameObject> map;

	[SerializeField]
	private List<GameObject> map_swimming;

	[SerializeField]
	private GameObject mapBonus;

	[SerializeField]
	private Animation animGold;

	[SerializeField]
	private Animation animWood;

	[SerializeField]
	private UIShop uiShopManager;

	[SerializeField]
	private ShopManager shopManager;

	[HideInInspector]
	public float duration;

	private GameObject mapCurrent;

	[SerializeField]
	private bool isTest;

	[SerializeField]
	private Transform transGameplay;

	[HideInInspector]
	public bool isBonus;

	[SerializeField]
	private bool isTestBuild;

	public bool isSpecialMap;

	[SerializeField]
	private Material matTheme;

	[SerializeField]
	private Texture textureStone;

	[SerializeField]
	private Texture textureGrass;

	[SerializeField]
	private Texture textureSand;

	[SerializeField]
	private GameObject screenAtkBoss;

	private bool watchAdsRivive;

	private int _oldMap;

	private int _oldBonusId;

	[HideInInspector]
	public int _level;

	public string levelType;
}
