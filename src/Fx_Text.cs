/*
 * Shows a text popup: sets the text, stops any running tween, recenters it, then shakes it
 * vertically for a quarter second.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;

public class Fx_Text : MonoBehaviour
{
	public void Show(string _txt)
	{
		this.txtPoint.text = _txt;
		base.transform.DOKill(false);
		base.transform.localPosition = Vector3.zero;
		base.transform.DOShakePosition(0.25f, new Vector3(0f, 3f, 0f), 10, 90f, false, true);
	}

	[SerializeField]
	private TextMeshPro txtPoint;
}
