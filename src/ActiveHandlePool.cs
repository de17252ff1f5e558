using UnityEngine;

/// <summary>
/// The pool of hands shown before the hammer phase; the character hides it when the hammer is taken.
/// </summary>
public class ActiveHandlePool : MonoBehaviour
{
	public static ActiveHandlePool Instance;

	private void Awake()
	{
		ActiveHandlePool.Instance = this;
	}
}
