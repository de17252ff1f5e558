/*
 * Plays a timed TNT sequence when the puzzle is hit, then passes the finish on to a linked puzzle
 * and to the caller's callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Puzzle_Tnt : Puzzle
{
	public override void Hit(Action _action, bool _isVideo)
	{
		this.action = _action;
		this.objTnt.SetActive(true);
		this.isHit = true;
		this.animTNT.Play("TNT_start");
		base.StartCoroutine(this.IE_TNT_start());
	}

	/// <summary>
	/// Needs Hit to have run first so the stored callback is set; the linked puzzle is hit before
	/// the callback runs.
	/// </summary>
	public void Event_End()
	{
		this.handle.Hit();
		this.action();
	}

	private IEnumerator IE_TNT_start()
	{
		yield return new WaitForSeconds(2f);
		this.animTNT.Play("TNT_Idle");
		yield return new WaitForSeconds(3f);
		base.StartCoroutine(this.IE_TNT());
		yield break;
	}

	private IEnumerator IE_TNT()
	{
		yield return new WaitForSeconds(1f);
		// Jumps the TNT to a fixed world position, then returns it to transTnt after about two
		// frames' worth of time.
		this.objTnt.transform.position = new Vector3(5.65f, 30.75f, 153.1f);
		yield return new WaitForSeconds(2f * Time.deltaTime);
		this.objTnt.transform.position = this.transTnt.position;
		yield break;
	}

	[SerializeField]
	private Animation animTNT;

	[SerializeField]
	private GameObject objTnt;

	[SerializeField]
	private Transform transTnt;

	private Action action;

	[SerializeField]
	private Puzzle handle;
}
