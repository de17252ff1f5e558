using UnityEngine;

// Token: 0x02000094 RID: 148
public class LegoItem : MonoBehaviour
{
	/// <summary>
	/// Block this item builds when spent through Bridge_In.
	/// </summary>
	public LegoHide legoHide;
}
