/*
 * Each awakened instance stores itself in the static Instance, so other code reaches its Animator.
 */
using UnityEngine;

// Token: 0x0200008F RID: 143
public class Lego_Princess : MonoBehaviour
{
	public static Lego_Princess Instance;

	public Animator anim;

	private void Awake()
	{
		Lego_Princess.Instance = this;
	}
}
