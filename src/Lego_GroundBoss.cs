/*
 * Boss that plays its "Hit" animation trigger on request and hurts the character on first contact
 * only, since isHit is never cleared, flashing red and taking 4 HP.
 */
using UnityEngine;

// Token: 0x0200008C RID: 140
public class Lego_GroundBoss : MonoBehaviour
{
	public Animator anim;

	private bool isHit;

	// Token: 0x060002C6 RID: 710
	public void Hit_Trigger()
	{
		this.anim.SetTrigger("Hit");
	}

	// Token: 0x060002C7 RID: 711
	private void OnTriggerEnter(Collider other)
	{
		if (!this.isHit && other.gameObject == GameManager.Instance.character.gameObject)
		{
			this.isHit = true;
			GameManager.Instance.StartRedFlash();
			GameManager.Instance.HpBar -= 4f;
			// Clamped at zero, so 3 HP left ends at 0, not -1.
			if (GameManager.Instance.HpBar < 0f)
			{
				GameManager.Instance.HpBar = 0f;
			}
		}
	}
}
