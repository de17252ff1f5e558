using UnityEngine;

/// <summary>
/// Holds the helicopters of the shoot phase as children; Count is how many are alive (active).
/// </summary>
public class HelicopterManager : MonoBehaviour
{
	public static HelicopterManager Instance;

	public int Count
	{
		get
		{
			int count = 0;
			for (int i = 0; i < base.transform.childCount; i++)
			{
				if (base.transform.GetChild(i).gameObject.activeSelf)
				{
					count++;
				}
			}
			return count;
		}
	}

	private void Awake()
	{
		HelicopterManager.Instance = this;
	}
}
