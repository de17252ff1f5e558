using UnityEngine;

public class Stone : MonoBehaviour
{
	public Rigidbody rig;

	public float range = 1.5f;

	private Transform playerPos;

	private bool isMove;

	private void OnEnable()
	{

	}

	private void Start()
	{

	}

	/// <summary>
	/// Runs on the fixed physics timestep, which keeps Rigidbody work independent of frame rate.
	/// </summary>
	private void FixedUpdate()
	{

	}
}
