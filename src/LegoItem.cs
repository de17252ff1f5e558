using DG.Tweening;
using UnityEngine;

// Token: 0x02000094 RID: 148
public class LegoItem : MonoBehaviour
{
	/// <summary>
	/// Block this item builds when spent through Bridge_In.
	/// </summary>
	public LegoHide legoHide;

	public bool isDrag;

	public bool isDead;

	public Collider coll;

	// The brick's look (its first child) is lifted half a unit while it is held and set down on
	// release; the brick itself stays where DragDrop puts it.
	public void Start_Drag()
	{
		this.Lift(0.5f);
	}

	public void Start_Drop()
	{
		this.Lift(0f);
	}

	public void Start_StopDrop()
	{
		this.isDead = false;
	}

	private void Lift(float y)
	{
		if (base.transform.childCount > 0)
		{
			base.transform.GetChild(0).DOLocalMove(new Vector3(0f, y, 0f), 0.2f, false);
		}
	}
}
