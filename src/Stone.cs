using UnityEngine;

public class Stone : MonoBehaviour
{
	public Rigidbody rig;

	public float range = 1.5f;

	private Transform playerPos;

	private bool isMove;

	private void OnEnable()
	{
		// Held in place until the player comes within range.
		isMove = false;
		rig.isKinematic = true;
	}

	private void Start()
	{
		playerPos = InputMove.instance.transform;
	}

	/// <summary>
	/// Runs on the fixed physics timestep, which keeps Rigidbody work independent of frame rate.
	/// </summary>
	private void FixedUpdate()
	{
		// Within range the stone is let go, and physics moves it from then on.
		if (!isMove && Vector3.Distance(transform.position, playerPos.position) < range)
		{
			isMove = true;
			rig.isKinematic = false;
		}
	}
}
