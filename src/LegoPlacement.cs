using DG.Tweening;
using UnityEngine;

/// <summary>
/// A placement beside the Lego track; DoYoYo bounces it up and back down.
/// </summary>
public class LegoPlacement : MonoBehaviour
{
	public int id;

	public void DoYoYo()
	{
		Vector3 pos = base.transform.localPosition;
		base.transform.DOLocalMove(pos + Vector3.up, 0.25f, false).OnComplete(delegate
		{
			base.transform.DOLocalMove(pos, 0.25f, false);
		});
	}
}
