using System;
using DG.Tweening;
using UnityEngine;

public class Chest : MonoBehaviour
{
	private void OnEnable()
	{
		// Each showing starts closed, from where the chest rests.
		this.transStart = this.transChest.localPosition;
		this.autoBuild = false;
		this.anim.Play("idle", 0);
	}

	public void Chest_Open()
	{
		this.anim.Play("open", 0);
	}

	/// <summary>
	/// Takes a caller-supplied Action; the parameter is a delegate and may be null. The chest opens,
	/// and when it is done the action runs and the chest is back in its place.
	/// </summary>
	public void AutoBuilder(Action _action)
	{
		this.autoBuild = true;
		this.Chest_Open();
		DOVirtual.DelayedCall(1f, delegate
		{
			this.autoBuild = false;
			this.transChest.localPosition = this.transStart;
			this.anim.Play("idle", 0);
			_action?.Invoke();
		});
	}

	[SerializeField]
	private Animator anim;

	[SerializeField]
	private Transform transChest;

	private Vector3 transStart;

	private float timeEnd;

	private bool autoBuild;
}
