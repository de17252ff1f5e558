using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Panel that reveals an unlocked outfit or weapon, animates unlock progress, and offers claim,
/// continue or lose-it choices.
/// </summary>
public class UnlockPanel : MonoBehaviour
{
	public Image	shadow;

	public Image	reward;

	public RectTransform	rewardScaler;

	public Image	title;

	public Sprite	txtSkin;

	public Sprite	txtWeapon;

	public GameObject	skinObj;

	public GameObject	weaponObj;

	public Image	weaponImg;

	public RectTransform	progressParent;

	public RectTransform	progressScaler;

	public Text	txtProgress;

	public GameObject	btnLoseIt;

	public GameObject	btnContinue;

	public GameObject	btnGetIt;

	private UnlockItem	_info;

	private float	originX;

	private float	originY;

	private UnlockItem	item;

	private PlayerWeapon	weaponOffer;

	private int	id;

	public void OpenUnlockPanel()
	{
		base.gameObject.SetActive(true);
		this.weaponOffer = null;
		this.title.sprite = this.txtSkin;
		this.skinObj.SetActive(true);
		this.weaponObj.SetActive(false);
		DataManager.Instance.playerData.RefreshUnlockItem();
		this.Init(DataManager.Instance.playerData.GetUnLockItem());
	}

	/// <summary>
	/// The weapon offer: the weapon's art and Claim at once; LoseIt comes a little later.
	/// </summary>
	public void OpenUnlockWeapon(PlayerWeapon type)
	{
		base.gameObject.SetActive(true);
		this.weaponOffer = type;
		this.title.sprite = this.txtWeapon;
		this.skinObj.SetActive(false);
		this.weaponObj.SetActive(true);
		this.weaponImg.sprite = type.sprAvatar;
		this.ShowButtons(true, false);
	}

	/// <summary>
	/// Stores the reward info that the later progress and claim steps read.
	/// </summary>
	public void Init(UnlockItem rewardInfo)
	{
		this._info = rewardInfo;
		PlayerSkin skin = DataManager.Instance.skins.Find(x => x.skinType == rewardInfo.outfitId);
		this.reward.sprite = (skin != null) ? skin.sprAvatar : rewardInfo.img;
		this.ShowButtons(false, false);
		// Each time the panel opens the outfit comes a quarter closer.
		float from = rewardInfo.progress;
		rewardInfo.progress = Mathf.Min(1f, from + 0.25f);
		DataManager.Instance.Game_Save();
		base.StartCoroutine(this.Ie_UpdateProgress(from, rewardInfo.progress));
	}

	private IEnumerator Ie_ShowLoseIt()
	{
		yield return new WaitForSeconds(2f);
		this.btnLoseIt.SetActive(true);
	}

	/// <summary>
	/// Coroutine that drives the progress bar from one fraction to another over time.
	/// </summary>
	private IEnumerator Ie_UpdateProgress(float from, float to)
	{
		for (float t = 0f; t < 1f; t += Time.deltaTime)
		{
			this.UpdateProgressScaler(Mathf.Lerp(from, to, t));
			yield return null;
		}
		this.UpdateProgressScaler(to);
		// A full bar offers the outfit (Claim, then LoseIt); otherwise the player goes on.
		this.ShowButtons(to >= 1f, to < 1f);
	}

	/// <summary>
	/// Callback taking an animation progress value p to scale the reward art.
	/// </summary>
	public void UpdateRewardScaler(float p)
	{
		this.rewardScaler.localScale = new Vector3(1f, p, 1f);
	}

	/// <summary>
	/// The bar and the revealed part of the reward follow the progress p (0 to 1).
	/// </summary>
	public void UpdateProgressScaler(float p)
	{
		this.progressScaler.localScale = new Vector3(p, 1f, 1f);
		this.txtProgress.text = Mathf.RoundToInt(p * 100f) + "%";
		this.UpdateRewardScaler(p);
	}

	/// <summary>
	/// The reward is claimed by watching a rewarded ad.
	/// </summary>
	public void Claim()
	{
		MaxSdkManager.ins.ShowVideo(this.ClaimDone, null, "unlock_outfit");
	}

	/// <summary>
	/// The offered weapon is added and equipped; an outfit is added as claimed, a new one is rolled and the claim panel shows it.
	/// </summary>
	public void ClaimDone()
	{
		base.gameObject.SetActive(false);
		if (this.weaponOffer != null)
		{
			DataManager.Instance.Game_Add_Weapon(this.weaponOffer);
			DataManager.Instance.Wear_Weapon(this.weaponOffer);
			GameManager.Instance.UseWeapon((int)this.weaponOffer.type);
			return;
		}
		DataManager.Instance.Game_Add_Skin_Claim(this._info.outfitId);
		this._info.Randome();
		DataManager.Instance.Game_Save();
		UIManager.Ins.claimPanel.Init(this.reward.sprite);
		UIManager.Ins.ShowClaimPanel();
	}

	public void Continue()
	{
		base.gameObject.SetActive(false);
	}

	/// <summary>
	/// The offer is refused: an outfit is replaced by a new one to unlock.
	/// </summary>
	public void LoseIt()
	{
		if (this.weaponOffer == null)
		{
			this._info.Randome();
			DataManager.Instance.Game_Save();
		}
		base.gameObject.SetActive(false);
	}

	private void ShowButtons(bool getIt, bool next)
	{
		this.btnGetIt.SetActive(getIt);
		this.btnContinue.SetActive(next);
		this.btnLoseIt.SetActive(false);
		if (getIt)
		{
			base.StartCoroutine(this.Ie_ShowLoseIt());
		}
	}
}
