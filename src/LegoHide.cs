using UnityEngine;

// Token: 0x02000093 RID: 147
public class LegoHide : MonoBehaviour
{
	[SerializeField]
	private GameObject objActiveWhite;

	[SerializeField]
	private GameObject objActiveRed;

	[SerializeField]
	private GameObject objDeactive;

	public bool isBridge;

	/// <summary>
	/// Place of this slot along the bridge, stored when a brick is loaded into it.
	/// </summary>
	public int index;

	// Token: 0x060002DB RID: 731
	public void Lego_Active()
	{
		Debug.Log("레고 세우기");
		// Standing block: shows both coloured parts, hides the inactive one.
		this.objDeactive.SetActive(false);
		this.objActiveWhite.SetActive(true);
		this.objActiveRed.SetActive(true);
	}

	// Token: 0x060002DC RID: 732
	public void Bridge_Is_True()
	{
		// Marks the bridge as built without showing any block part.
		this.isBridge = true;
		this.objDeactive.SetActive(false);
		this.objActiveWhite.SetActive(false);
		this.objActiveRed.SetActive(false);
	}

	// Token: 0x060002DD RID: 733
	public void Bridge_Out()
	{
		// Removes the bridge and returns to the inactive block look.
		this.isBridge = false;
		this.objDeactive.SetActive(true);
		this.objActiveWhite.SetActive(false);
		this.objActiveRed.SetActive(false);
	}

	// Token: 0x060002DE RID: 734
	public void Bridge_Out_Ray()
	{
		// Like Bridge_Out but hides every part, inactive look included.
		this.isBridge = false;
		this.objDeactive.SetActive(false);
		this.objActiveWhite.SetActive(false);
		this.objActiveRed.SetActive(false);
	}

	// Token: 0x060002DF RID: 735
	public bool Bridge_In(LegoItem _legoItem)
	{
		// True only when a bridge was already there; a new purchase returns false.
		if (this.isBridge)
		{
			return true;
		}
		// Needs at least one gold; with zero or less nothing changes.
		if (GameManager.Instance.legoGold <= 0)
		{
			return false;
		}
		this.isBridge = true;
		// Each new bridge costs exactly one gold, e.g. 5 becomes 4.
		GameManager.Instance.legoGold--;
		UIControl.Instance.Update_Gold(0);
		SoundController.PlaySoundEffect(SoundController.Instance.Fx_Brick);
		this.objDeactive.SetActive(false);
		// The picked-up item is hidden once spent on this block.
		_legoItem.gameObject.SetActive(false);
		this.objActiveWhite.SetActive(true);
		this.objActiveRed.SetActive(true);
		return false;
	}

	/// <summary>
	/// Spends the dragged brick on this slot and keeps the bridge piece made for it here, laid:
	/// it can't be picked up again.
	/// </summary>
	public void Load_Bridge(GameObject _item, LegoItem _bridge, int _index)
	{
		this.index = _index;
		this.Bridge_In(_item.GetComponent<LegoItem>());
		_bridge.transform.SetParent(base.transform, true);
		_bridge.coll.enabled = false;
	}
}
