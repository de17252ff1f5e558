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
	}

	public void Update_Wood(int _value = 0)
	{
	}

	public void Update_Block(int _value = 0)
	{
	}

	public void Button_Continue()
	{
	}

	public void Level_Next()
	{
	}

	public void Show_Game_End()
	{
	}

	/// <summary>
	/// With no arguments this is a first start of the normal game: not a restart, not a minigame,
	/// mini id 0.
	/// </summary>
	public void Show_Game_Start(bool isRestart = false, bool isMinigame = false, int gameminiId = 0, string mapname = "")
	{
	}

	/// <summary>
	/// Returns default(PlayMode) for every id, which is the enum's zero value, so callers cannot
	/// tell an unknown id from a real mode.
	/// </summary>
	public PlayMode GetMode(int id)
	{
		return default(PlayMode);
	}

	private void Start()
	{
	}

	/// <summary>
	/// Returns 0 for every id; a caller dividing a distance or time by this speed gets infinity in
	/// float arithmetic.
	/// </summary>
	public float GetSpeed(int id)
	{
		return 0f;
	}

	public void Show_Gold_Update()
	{
	}

	public void Gameplay_Show(bool _active)
	{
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
		IapServices.me.RestorePurchases();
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

	public int valueGold;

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
