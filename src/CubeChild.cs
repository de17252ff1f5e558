using UnityEngine;

/// <summary>
/// A cube built of parts; its glass parts (tag CubeGlass) break when the character hits one.
/// </summary>
public class CubeChild : MonoBehaviour
{
	public void BreakCubeGlass()
	{
		for (int i = 0; i < base.transform.childCount; i++)
		{
			GameObject child = base.transform.GetChild(i).gameObject;
			if (child.CompareTag("CubeGlass"))
			{
				child.SetActive(false);
			}
		}
	}
}
