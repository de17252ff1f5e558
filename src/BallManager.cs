using UnityEngine;

/// <summary>
/// The carrot ball of the shoot phase. IEBoom is its running explosion, or null.
/// </summary>
public class BallManager : MonoBehaviour
{
	public static BallManager Instance;

	public Coroutine IEBoom;

	private void Awake()
	{
		BallManager.Instance = this;
	}

	/// <summary>
	/// Puts the ball at the character, ready to be shot.
	/// </summary>
	public void SetCarrotPos()
	{
		base.transform.position = CharacterLego.Instance.transform.position;
	}
}
