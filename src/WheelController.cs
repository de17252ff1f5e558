/*
 * Spins this object in local space about rotateDirection at rotateSpeed degrees per second, only
 * while isRotating is true.
 */
using UnityEngine;

public class WheelController : MonoBehaviour
{
	public Vector3 rotateDirection = new Vector3(0f, 1f, 0f);

	public float rotateSpeed = 10f;

	public bool isRotating;

	private void Update()
	{
		if (this.isRotating)
		{
			base.transform.Rotate(this.rotateDirection * this.rotateSpeed * Time.deltaTime);
		}
	}
}
