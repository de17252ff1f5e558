using UnityEngine;

/// <summary>
/// A character preview of the hat menu; it shows only its part named after the hat it presents.
/// </summary>
public class CharacterMenuPos : MonoBehaviour
{
	public void ResizePart(string hat)
	{
		for (int i = 0; i < base.transform.childCount; i++)
		{
			Transform child = base.transform.GetChild(i);
			child.gameObject.SetActive(child.name == hat);
		}
	}
}
