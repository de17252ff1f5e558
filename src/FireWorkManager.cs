using UnityEngine;

/// <summary>
/// Holds the fireworks still to be set off as children; Count is how many are left (active).
/// </summary>
public class FireWorkManager : MonoBehaviour
{
	public static FireWorkManager Instance;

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
		FireWorkManager.Instance = this;
	}
}
