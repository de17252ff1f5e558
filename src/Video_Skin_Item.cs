/*
 * One picker entry, whose marker shows only while it is picked.
 */
using UnityEngine;

public class Video_Skin_Item : MonoBehaviour
{
	public void Pick(bool _b)
	{
		this.objPick.SetActive(_b);
	}

	public GameObject objPick;
}
