using System.Collections.Generic;
using UnityEngine;

// Token: 0x02000091 RID: 145
public class LegoData : MonoBehaviour
{
	public static LegoData Instance;

	public UserData userData;

	public bool isLoad;

	public List<HatData> hats;

	// Token: 0x060002D1 RID: 721
	private void Awake()
	{
		// Set in Awake so other scripts can reach the instance by the time Start runs.
		LegoData.Instance = this;
	}

	// Token: 0x060002D2 RID: 722
	private void Start()
	{
		// Loading waits until Start so GameManager and SoundController are reached after their own Awake.
		this.Game_Load();
	}

	// Token: 0x060002D3 RID: 723
	private void OnApplicationPause(bool pause)
	{
		// Saves only when pausing, and only after a load has finished, so defaults never overwrite
		// stored progress.
		if (pause && this.isLoad)
		{
			this.Game_Save();
		}
	}

	// Token: 0x060002D4 RID: 724
	private void OnApplicationQuit()
	{
		if (this.isLoad)
		{
			this.Game_Save();
		}
	}

	// Token: 0x060002D5 RID: 725
	private void Game_Save()
	{
		Debug.Log("게임 데이터를 저장합니다. 12");
		// Cleared during the save so a pause or quit arriving mid-save does not start another one.
		this.isLoad = false;
		GameManager.Instance.Data2_Set(GameManager.Instance.nCarrotPlay, GameManager.Instance.nCarrotHit, GameManager.Instance.dungeonID);
		this.userData.gold = GameManager.Instance.legoGold;
		this.userData.haveHat = GameManager.Instance.isHave_Hat;
		this.userData.haveCar = GameManager.Instance.isHave_Car;
		this.userData.isSoundVF = SoundController.Instance.OnSound;
		this.userData.isSoundBG = SoundController.Instance.OnMusic;
		this.userData.carrotChance = GameManager.Instance.legoCarrot;
		this.userData.isFarm = GameManager.Instance.isFarm;
		this.userData.adsCount = GameManager.Instance.adsCount;
		this.userData.isAds = GameManager.Instance.isAds;
		// Progress is stored only as the encrypted JSON string in PlayerPrefs "userData".
		string content = SecurityUtils.Encrypt<UserData>(this.userData);
		PlayerPrefs.SetString("userData", content);
		this.isLoad = true;
	}

	// Token: 0x060002D6 RID: 726
	private void Game_Load()
	{
		if (PlayerPrefs.GetInt("isNewFirst", 1) == 1)
		{
			// Cleared first so this default setup runs only on the very first launch.
			PlayerPrefs.SetInt("isNewFirst", 0);
			// Gold is the player's one gold (PlayerData), so a new player keeps its starting gold.
			this.userData.gold = GameManager.Instance.legoGold;
			this.userData.haveHat = 1;
			this.userData.haveCar = 1;
			// -1 is the carrot value for a new player; Data2_Set gets the same -1.
			this.userData.carrotChance = -1;
			this.userData.isFarm = false;
			this.userData.adsCount = 0;
			this.userData.isAds = true;
			// Defaults are written out at once, so the next launch takes the decrypt branch.
			PlayerPrefs.SetString("userData", SecurityUtils.Encrypt<UserData>(this.userData));
			GameManager.Instance.Data2_Set(-1, 0, 0);
			Debug.Log("처음 게임 실행합니다 1");
		}
		else
		{
			// Overwrite keeps any field missing from the stored JSON at its current value.
			JsonUtility.FromJsonOverwrite(SecurityUtils.Decrypt(PlayerPrefs.GetString("userData")), this.userData);
			Debug.Log("게임 데이터를 로딩합니다 1");
		}
		this.userData.gold = GameManager.Instance.legoGold;
		GameManager.Instance.isHave_Hat = this.userData.haveHat;
		GameManager.Instance.isHave_Car = this.userData.haveCar;
		this.userData.isSoundVF = SoundController.Instance.OnSound;
		this.userData.isSoundBG = SoundController.Instance.OnMusic;
		GameManager.Instance.legoCarrot = this.userData.carrotChance;
		GameManager.Instance.isFarm = this.userData.isFarm;
		GameManager.Instance.adsCount = this.userData.adsCount;
		GameManager.Instance.isAds = this.userData.isAds;
		this.isLoad = true;
	}
}
