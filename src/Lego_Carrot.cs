using System;
using System.Collections;
using UnityEngine;

// Token: 0x0200008A RID: 138
public class Lego_Carrot : MonoBehaviour
{
	[SerializeField]
	private GameObject objON;

	[SerializeField]
	private GameObject objOFF;

	[SerializeField]
	private int life;

	[SerializeField]
	private Animation anim;

	[SerializeField]
	private Collider hitBox;

	public CarrotType type;

	private Action actionStart;

	private Action actionEnd;

	private Action actionDrag;

	private Action actionDrop;

	// Token: 0x060002BE RID: 702
	public void Event_End()
	{
		// The end callback may be null; the clip is stopped whether or not one is set.
		this.anim.Stop();
		if (this.actionEnd != null)
		{
			this.actionEnd();
		}
	}

	// Token: 0x060002C2 RID: 706
	public void Character_Farm(Action _actionStart, Action _actionEnd, Action _actionDrag, Action _actionDrop)
	{
		// All four callbacks are overwritten together, so a later call drops the earlier handlers.
		this.actionStart = _actionStart;
		this.actionEnd = _actionEnd;
		this.actionDrag = _actionDrag;
		this.actionDrop = _actionDrop;
		// Hammer and drop run as two coroutines side by side, not one after the other.
		base.StartCoroutine(this.IE_Hammer());
		base.StartCoroutine(this.IE_Drop());
	}

	// Time between two hammer hits.
	private const float timeHit = 0.5f;

	private IEnumerator IE_Hammer()
	{
		// The hammer clip plays and each of the carrot's life hits calls actionDrag.
		if (this.actionStart != null)
		{
			this.actionStart();
		}
		this.anim.Play();
		for (int i = 0; i < this.life; i++)
		{
			yield return new WaitForSeconds(timeHit);
			if (this.actionDrag != null)
			{
				this.actionDrag();
			}
		}
		yield break;
	}

	private IEnumerator IE_Drop()
	{
		// Once the last hit has landed the carrot is pulled out: the planted look gives way to the
		// dropped one.
		yield return new WaitForSeconds(timeHit * this.life);
		this.objON.SetActive(false);
		this.objOFF.SetActive(true);
		SoundController.PlaySoundEffect(SoundController.Instance.Get_Hammer_Finish);
		if (this.actionDrop != null)
		{
			this.actionDrop();
		}
		yield break;
	}
}
