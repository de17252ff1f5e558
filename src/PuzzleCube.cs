/*
 * Turns hits into a shrinking life count. While life stays at zero or above, the tree hops with a
 * DOTween jump that switches sides on each hit. Once life goes negative, the tree is hidden, gold
 * and an effect are given, and this object is destroyed a moment later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using DG.Tweening;
using UnityEngine;

public class PuzzleCube : MonoBehaviour
{
	private void Start()
	{
	}

	private void OnEnable()
	{
	}

	public void Life_Reduce([Optional] Action _actionEnd, [Optional] Action _actionStart)
	{
		this.Reload();
		// With the default life of 2, the first two calls jump (life 1, then 0) and the third
		// breaks the tree.
		this.life--;
		if (this.life >= 0)
		{
			this.countHit++;
			float x = this.forcePush / 2f;
			float y = this.forcePush / 1.5f;
			float z = this.forcePush;
			Vector3 offset = new Vector3(x, y, z);
			// With forcePush 3 the offset is (1.5, 2, 3); even hit counts negate x, so hits
			// alternate between +1.5 and -1.5 sideways.
			if (this.countHit % 2 == 0)
			{
				offset.x = -offset.x;
			}
			this.transTree.DOLocalJump(offset + this.transTree.localPosition, 1f, 1, 1.5f, false).OnStart(() => _actionStart?.Invoke()).OnComplete(() => _actionEnd?.Invoke());
		}
		else
		{
			if (SoundController.Instance.BackgroundSound.time > 0.5437f)
			{
				SoundController.Instance.BackgroundSound.volume = 0f;
			}
			PoolingSystem.instance.SpawnOnNewPooling(this.idFx, this.transTree.position);
			GameManager.Instance.Update_Gold(this.point);
			this.transTree.gameObject.SetActive(false);
			base.StartCoroutine(this.IE_Hit());
		}
		// Runs on every call, whether the tree jumps or breaks, and shows the same point value
		// each time.
		UnityEngine.Object.Instantiate<GameObject>(Resources.Load<GameObject>("PopupReward"), this.transTree.position, Quaternion.Euler(Vector3.zero)).GetComponentInChildren<Fx_Text>().Show(this.point.ToString());
	}

	private IEnumerator IE_Hit()
	{
		yield return new WaitForSeconds(0.1f);
		this.Break();
		yield break;
	}

	public void Break()
	{
		UnityEngine.Object.Destroy(base.gameObject);
	}

	public void Reload()
	{
		this.timeLife = this.timeStart;
	}

	public int life = 2;

	public int point = 30;

	private float timeStart = 0.1f;

	private float timeLife;

	private float forcePush = 3f;

	[SerializeField]
	private Transform transTree;

	private Transform transStart;

	[SerializeField]
	private List<GameObject> treePart = new List<GameObject>();

	public int countHit;

	public EnumPrefab idFx;
}
