/*
 * Holds a level segment's settings (angle, land flags, start and end transforms, jump target,
 * difficulty) for other code to read. When isAutoRemoveCollider is set, each enable schedules its
 * colliders to be disabled one second later.
 */
using UnityEngine;

public class GroupSetting : MonoBehaviour
{
	public GroupAngle angle;

	public bool isEndLand;

	public bool isBonusLand;

	public bool isJumpLand;

	public bool isAutoRemoveCollider;

	public Transform transLand;

	public Transform startPos;

	public Transform endPos;

	public PuzzleJump jumpEndLand;

	public int difficult;

	private void OnEnable()
	{
		if (this.isAutoRemoveCollider)
		{
			this.RemoveCollider();
		}
	}

	/// <summary>
	/// The segment's colliders go a second later; RemoveColliderImediately takes them at once.
	/// </summary>
	public void RemoveCollider()
	{
		base.Invoke("RemoveColliderImediately", 1f);
	}

	public void RemoveColliderImediately()
	{
		// By default this includes this object's own colliders but skips those on inactive
		// children.
		foreach (Collider collider in base.GetComponentsInChildren<Collider>())
		{
			collider.enabled = false;
		}
	}
}
