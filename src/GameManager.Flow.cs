using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Play state of the island scene (build, attack, home).
/// </summary>
public enum GameState
{
	Play,
	Boom,
	AttackAds,
	Home
}

/// <summary>
/// Which UI the island scene shows.
/// </summary>
public enum UIState
{
	PlayUI,
	HomeUI
}

/// <summary>
/// The flow members the Lego levels, the shops and the island scene read through GameManager.Instance.
/// </summary>
public partial class GameManager
{
	public static string PACKAGE_NAME { get { return Application.identifier; } }

	// Lego level: the level and gold are the player's saved ones (PlayerData), level 0 is the first.
	public int level
	{
		get { return DataManager.Instance.playerData.level; }
		set { DataManager.Instance.playerData.level = value; }
	}

	public bool firstPlay => this.level == 0;

	public int legoGold
	{
		get { return DataManager.Instance.playerData.gold; }
		set { DataManager.Instance.playerData.gold = value; }
	}

	public int nCarrotPlay, nCarrotHit, dungeonID;

	public int isHave_Hat, isHave_Car, legoCarrot, adsCount;

	public bool isFarm, isAds;

	public CharacterLego character => CharacterLego.Instance;

	public GameObject redFlash;

	// Lego gameplay (finish, stars, bridge, boss).
	public int timeShow;

	public bool isWin;

	public BridgeMap bridgeDest;

	public GameObject starEnd, starPrefab;

	public Transform pos_StarEnd;

	public Vector2 gameplayTime;

	public float HpBar = 3f;

	/// <summary>
	/// Level order of the hard levels (inspector).
	/// </summary>
	public List<int> listHard;

	// Shops.
	public InputMove player => InputMove.instance;

	public GameObject enemy, SkinPopupObj;

	public Sprite playerFace;

	public int coinNeed, preStage, unlockStageMax, timesUnlock;

	// Island build and attack.
	public bool IsBuild;

	public GameState GameState;

	public UIState UIState;

	public Action OnAttack;

	public Catapult catapult;

	public bool isCanShoot, isCanAttack_Enemy;

	public int indexEnemy = -1;

	public Country currentEnemyCountry;

	public List<Prefab> animals, statues;

	/// <summary>
	/// Deaths on the current level, for the fail event; a new level starts from none.
	/// </summary>
	public int failCount;

	public void NextLevel()
	{
		this.failCount = 0;
		this.SetLevel(this.level + 1, true);
	}

	public void SetLevel(int lv, bool save)
	{
		this.level = lv;
		if (save)
		{
			DataManager.Instance.Game_Save();
		}
	}

	/// <summary>
	/// Keeps the carrot counters and the dungeon id; Awake reads them back.
	/// </summary>
	public void Data2_Set(int _nCarrotPlay, int _nCarrotHit, int _dungeonID)
	{
		this.nCarrotPlay = _nCarrotPlay;
		this.nCarrotHit = _nCarrotHit;
		this.dungeonID = _dungeonID;
		PlayerPrefs.SetInt("nCarrotPlay", _nCarrotPlay);
		PlayerPrefs.SetInt("nCarrotHit", _nCarrotHit);
		PlayerPrefs.SetInt("dungeonID", _dungeonID);
	}

	private void Data2_Load()
	{
		this.nCarrotPlay = PlayerPrefs.GetInt("nCarrotPlay", -1);
		this.nCarrotHit = PlayerPrefs.GetInt("nCarrotHit", 0);
		this.dungeonID = PlayerPrefs.GetInt("dungeonID", 0);
	}

	public void StartRedFlash()
	{
		if (this.redFlash == null)
		{
			return;
		}
		this.redFlash.SetActive(true);
		DOVirtual.DelayedCall(0.2f, () => this.redFlash.SetActive(false));
	}

	public void CachePlayerFace()
	{
		if (this.SkinPopupObj != null)
		{
			this.playerFace = this.SkinPopupObj.GetComponent<PopupFaceSkin>().currentSprite;
		}
	}

	public void UseDance(int i, bool anim = false, Action done = null)
	{
		if (this.player != null)
		{
			this.player.RefreshDance((Dance_Type)i);
			this.player.RefreshPlayerAnim(anim);
		}
		done?.Invoke();
	}

	public void UseWeapon(int i, bool anim = false, Action done = null)
	{
		if (this.player != null)
		{
			this.player.RefreshWeapon((Weapon_Type)i);
			this.player.RefreshPlayerAnim(anim);
		}
		done?.Invoke();
	}

	/// <summary>
	/// Dresses the runner in the skin the player wears.
	/// </summary>
	public void SetLevelCharacterSkin()
	{
		PlayerSkin skin = DataManager.Instance.playerData.skins.Find(x => x.isWearing);
		if (this.player != null && skin != null)
		{
			this.player.Skin_Load(DataManager.Instance.Get_Skin(skin.skinType));
		}
	}

	/// <summary>
	/// After a finished level (UIControl.Game_Complete has already raised it): waits, saves the
	/// new level and goes back home; after a won Lego run the game scene loads again behind the
	/// loading screen and plays the saved level.
	/// </summary>
	public IEnumerator Play_Complete()
	{
		yield return new WaitForSeconds(2f);
		DataManager.Instance.Game_Save();
		UIManager.Ins.ShowHome(true);
		if (this.isWin)
		{
			DataManager.Instance.loadingScreen.Show(SceneManager.GetActiveScene().name);
		}
	}
}
