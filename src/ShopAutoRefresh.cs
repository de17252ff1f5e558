/*
 * Recycles items in a looping vertical shop list when a drag ends. The dragged item's distance
 * from the currently shown item decides how far the current entry moves and whether the current
 * index steps forward or back, wrapping at either end.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ShopAutoRefresh : MonoBehaviour, IEndDragHandler, IEventSystemHandler, IBeginDragHandler
{
	public void OnBeginDrag(PointerEventData eventData)
	{
	}

	public void OnEndDrag(PointerEventData eventData)
	{
		// Uses the skin shop when it is assigned, otherwise the weapon shop, whose reference must
		// then be set.
		if (this.shop)
		{
			// The distance is floored to a multiple of 350: 800 gives 2 steps, so dis is 700.
			this.dis = (int)((base.transform.position - this.shop.isShowCurr.transform.position).magnitude / 350f) * 350;
			// True when this object sits at least 175 below the shown item; the current entry then
			// moves up by dis and the index advances, wrapping from the last entry to 0.
			if (-(base.transform.position.y - this.shop.isShowCurr.transform.position.y) - 175f >= 0f)
			{
				this.shop.uiItem.pers[this.shop.current].transform.position = this.shop.uiItem.pers[this.shop.current].transform.position + new Vector3(0f, this.dis, 0f);
				this.shop.current++;
				if (this.shop.current >= this.shop.uiItem.pers.Length)
				{
					this.shop.current = 0;
					return;
				}
			}
			else
			{
				this.shop.uiItem.pers[this.shop.current].transform.position = this.shop.uiItem.pers[this.shop.current].transform.position - new Vector3(0f, this.dis, 0f);
				this.shop.current--;
				if (this.shop.current < 0)
				{
					this.shop.current = this.shop.uiItem.pers.Length - 1;
					return;
				}
			}
		}
		else
		{
			this.dis = (int)((base.transform.position - this.shopWeapon.isShowCurr.transform.position).magnitude / 350f) * 350;
			if (-(base.transform.position.y - this.shopWeapon.isShowCurr.transform.position.y) - 175f >= 0f)
			{
				this.shopWeapon.uiItem.pers[this.shopWeapon.current].transform.position = this.shopWeapon.uiItem.pers[this.shopWeapon.current].transform.position + new Vector3(0f, this.dis, 0f);
				this.shopWeapon.current++;
				if (this.shopWeapon.current >= this.shopWeapon.uiItem.pers.Length)
				{
					this.shopWeapon.current = 0;
					return;
				}
			}
			else
			{
				this.shopWeapon.uiItem.pers[this.shopWeapon.current].transform.position = this.shopWeapon.uiItem.pers[this.shopWeapon.current].transform.position - new Vector3(0f, this.dis, 0f);
				this.shopWeapon.current--;
				if (this.shopWeapon.current < 0)
				{
					this.shopWeapon.current = this.shopWeapon.uiItem.pers.Length - 1;
				}
			}
		}
	}

	public UIShop shop;

	public UIShopWeapon shopWeapon;

	public float dis;

	private Vector3 handlePos;
}
