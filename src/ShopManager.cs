/*
 * Singleton that shows or hides three shops (skin, weapon, anim) and switches between their panels
 * so only one is open. Each Open*Panel(true) call activates its panel, refreshes that shop's board
 * and closes the other two by calling their methods with false.
 */
using UnityEngine;

public class ShopManager : MonoBehaviour
{
	private void Awake()
	{
		ShopManager.Ins = this;
	}

	/// <summary>
	/// Shows the parents HideShop hides, then the skin shop.
	/// </summary>
	public void ShowShop()
	{
		this.isShowShop = true;
		this.skinShop.transform.parent.gameObject.SetActive(true);
		this.weaponShop.transform.parent.gameObject.SetActive(true);
		this.animShop.transform.parent.gameObject.SetActive(true);
		this.OpenSkinPanel(true);
	}

	/// <summary>
	/// Only the shop parents are hidden; the panels keep their state until the next ShowShop opens
	/// the skin panel.
	/// </summary>
	public void HideShop()
	{
		this.isShowShop = false;
		this.skinShop.transform.parent.gameObject.SetActive(false);
		this.weaponShop.transform.parent.gameObject.SetActive(false);
		this.animShop.transform.parent.gameObject.SetActive(false);
	}

	public void Init()
	{
		// Every shop gets StartShop before any RefreshShop; the skin board is refreshed only when
		// its panel opens.
		this.skinShop.StartShop();
		this.weaponShop.StartShop();
		this.animShop.StartShop();
		// The weapon and dance boards are built at once, so each tab holds its items before a shop opens.
		this.weaponShop.RefreshShop();
		this.animShop.RefreshShop();
	}

	public void OpenSkinShop()
	{
		this.OpenSkinPanel(true);
	}

	public void OpenWeaponShop()
	{
		this.OpenWeaponPanel(true);
	}

	public void OpenAnimShop()
	{
		this.OpenAnimPanel(true);
	}

	private void OpenSkinPanel(bool b)
	{
		this.skinPanel.SetActive(b);
		// Checks activeSelf rather than b; a false call only deactivates its panel, so the mutual
		// calls stop after one level.
		if (this.skinPanel.activeSelf)
		{
			this.skinShop.OnRefreshBoard();
			this.OpenWeaponPanel(false);
			this.OpenAnimPanel(false);
		}
	}

	private void OpenWeaponPanel(bool b)
	{
		this.weaponPanel.SetActive(b);
		if (this.weaponPanel.activeSelf)
		{
			this.weaponShop.OnRefreshBoard();
			this.OpenSkinPanel(false);
			this.OpenAnimPanel(false);
		}
	}

	private void OpenAnimPanel(bool b)
	{
		this.animPanel.SetActive(b);
		if (this.animPanel.activeSelf)
		{
			this.animShop.OnRefreshBoard();
			this.OpenSkinPanel(false);
			this.OpenWeaponPanel(false);
		}
	}

	public static ShopManager Ins;

	[HideInInspector]
	public bool isShowShop;

	public GameObject btnSkinOn;

	public GameObject btnWeaponOn;

	public GameObject btnAnimOn;

	public UIShop skinShop;

	public UIShopWeapon weaponShop;

	public UIShopAnim animShop;

	public GameObject skinPanel;

	public GameObject weaponPanel;

	public GameObject animPanel;

	/// <summary>
	/// The shops are built once, when the scene starts.
	/// </summary>
	private void Start()
	{
		this.Init();
	}
}
