using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The hint shown at the end of a level: only the handle of the given type is on.
/// </summary>
public class NextLvHandle : MonoBehaviour
{
	public static NextLvHandle Instance;

	public List<GameObject> handles;

	private void Awake()
	{
		NextLvHandle.Instance = this;
	}

	public void Show(int type)
	{
		for (int i = 0; i < this.handles.Count; i++)
		{
			this.handles[i].SetActive(i == type);
		}
	}
}
