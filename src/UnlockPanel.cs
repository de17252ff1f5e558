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

	private PlayerWeapon	wType;

	private int	id;

	public void OpenUnlockPanel()
	{
		base.gameObject.SetActive(true);
		this.title.sprite = this.txtSkin;
		this.skinObj.SetActive(true);
		this.weaponObj.SetActive(false);
		this.Init(DataManager.Instance.playerData.GetUnLockItem());
	}

	public void OpenUnlockWeapon(PlayerWeapon type)
	{
	}

	/// <summary>
	/// Stores the reward info that the later progress and claim steps read.
	/// </summary>
	public void Init(UnlockItem rewardInfo)
	{
		this._info = rewardInfo;
	}

	private IEnumerator Ie_ShowLoseIt()
	{
		return null;
	}

	/// <summary>
	/// Coroutine that drives the progress bar from one fraction to another over time.
	/// </summary>
	private IEnumerator Ie_UpdateProgress(float from, float to)
	{
		return null;
	}

	/// <summary>
	/// Callback taking an animation progress value p to scale the reward art.
	/// </summary>
	public void UpdateRewardScaler(float p)
	{
	}

	public void UpdateProgressScaler(float p)
	{
	}

	public void Claim()
	{
	}

	public void ClaimDone()
	{
	}

	public void Continue()
	{
	}

	public void LoseIt()
	{
	}
}
