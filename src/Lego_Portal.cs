using System;
using UnityEngine;

// Token: 0x0200008E RID: 142
public class Lego_Portal : MonoBehaviour
{
	public Transform transIn;

	public Transform transOut;

	private bool isTele;

	// Token: 0x060002CB RID: 715
	public void Teleport(Transform transCharacter, Action _acIn, Action _acOut)
	{
		// Ignores calls while isTele is set, so overlapping triggers cannot start a second
		// teleport.
		if (this.isTele)
		{
			return;
		}
		this.isTele = true;
		base.StartCoroutine(this.IE_Transform(transCharacter, _acIn, _acOut));
	}
}
