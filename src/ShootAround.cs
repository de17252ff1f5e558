using UnityEngine;

/// <summary>
/// The aim ring around the character in the carrot phase. It is hidden while a shot is made, so
/// Count tells how many shots were made since the last carrot round.
/// </summary>
public class ShootAround : MonoBehaviour
{
	public static ShootAround Instance;

	public static int Count;

	private void Awake()
	{
		ShootAround.Instance = this;
		ShootAround.Count = 0;
	}

	private void OnDisable()
	{
		ShootAround.Count++;
	}
}
