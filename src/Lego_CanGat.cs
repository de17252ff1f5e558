using System;
using System.Collections;
using UnityEngine;

// Token: 0x02000088 RID: 136
public class Lego_CanGat : MonoBehaviour
{
	[SerializeField]
	private GameObject objON;

	[SerializeField]
	private Transform transTarget;

	[SerializeField]
	private Animation anim;

	[SerializeField]
	private Collider hitBox;

	[SerializeField]
	private float moveY;

	private Action actionStart;

	private Action actionEnd;

	private float timeStart;

	private float timeEnd;

	// Token: 0x060002B8 RID: 696
	public void Event_End()
	{
		// Stops the clip before the end callback runs, so a handler that restarts the obstacle
		// begins from a stopped animation.
		this.anim.Stop();
		if (this.actionEnd != null)
		{
			this.actionEnd();
		}
	}

	// Token: 0x060002BA RID: 698
	public void Character_Farm(Action _actionStart, Action _actionEnd)
	{
		// Callbacks are replaced on each call; only the latest pair fires.
		this.actionStart = _actionStart;
		this.actionEnd = _actionEnd;
		// Every call starts another coroutine, so repeated calls run several moves at once.
		base.StartCoroutine(this.IE_Move());
	}

	private IEnumerator IE_Move()
	{
		// The gate opens and its target rises by moveY over half a second, then the clip plays;
		// the clip's Event_End hands back through actionEnd.
		if (this.actionStart != null)
		{
			this.actionStart();
		}
		this.objON.SetActive(true);
		SoundController.PlaySoundEffect(SoundController.Instance.CanGat);
		Vector3 from = this.transTarget.localPosition;
		Vector3 to = from + new Vector3(0f, this.moveY, 0f);
		this.timeStart = Time.time;
		this.timeEnd = this.timeStart + 0.5f;
		while (Time.time < this.timeEnd)
		{
			this.transTarget.localPosition = Vector3.Lerp(from, to, (Time.time - this.timeStart) / (this.timeEnd - this.timeStart));
			yield return null;
		}
		this.transTarget.localPosition = to;
		this.anim.Play();
		yield break;
	}
}
