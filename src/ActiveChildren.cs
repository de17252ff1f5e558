using UnityEngine;

/// <summary>
/// A holder whose children come and go; Count is how many of them are active.
/// </summary>
public class ActiveChildren : MonoBehaviour
{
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
}
