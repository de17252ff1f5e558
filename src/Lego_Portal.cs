using System;
using System.Collections;
using DG.Tweening;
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

	private IEnumerator IE_Transform(Transform transCharacter, Action _acIn, Action _acOut)
	{
		// The character walks into the entrance, comes out at the exit, and the portal is free
		// again.
		if (_acIn != null)
		{
			_acIn();
		}
		transCharacter.DOMove(this.transIn.position, 0.5f, false);
		yield return new WaitForSeconds(0.5f);
		transCharacter.DOKill(false);
		transCharacter.position = this.transOut.position;
		if (_acOut != null)
		{
			_acOut();
		}
		this.isTele = false;
		yield break;
	}
}
