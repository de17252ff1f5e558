/*
 * Spins this object each frame in local space by direction times speed degrees per second.
 */
using UnityEngine;

public class Rotator : MonoBehaviour
{
	public Vector3 direction = new Vector3(0f, 1f, 0f);

	public float speed = 10f;

	private void Update()
	{
		base.transform.Rotate(this.direction * this.speed * Time.deltaTime);
	}
}
