using UnityEngine;

/// <summary>
/// Holds the helicopters of the shoot phase as children; Count is how many are alive (active).
/// </summary>
public class HelicopterManager : ActiveChildren
{
	public static HelicopterManager Instance;

	private void Awake()
	{
		HelicopterManager.Instance = this;
	}
}
