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

	/// <summary>
	/// Runs on every activation of the segment, not only the first.
	/// </summary>
	private void OnEnable()
	{

	}

	public void RemoveCollider()
	{

	}

	public void RemoveColliderImediately()
	{

	}
}
