using UnityEngine;

public class RePos : MonoBehaviour
{
	public string oldName;
	public string newName;
	public GameObject newObj;

	/// <summary>
	/// Context menu entries are run by hand from the component's inspector menu, not by game code
	/// during play.
	/// </summary>
	[ContextMenu("reload")]
	public void reload()
	{
		// The copies RePrefab made (children named newName) are made again from newObj as it is now.
		this.Replace(this.newName);
	}

	/// <summary>
	/// Each child named oldName takes the name newName.
	/// </summary>
	[ContextMenu("ReName")]
	public void ReName()
	{
		foreach (Transform child in base.transform)
		{
			if (child.name == this.oldName)
			{
				child.name = this.newName;
			}
		}
	}

	/// <summary>
	/// Each child named oldName gives way to a copy of newObj, named newName, in its place.
	/// </summary>
	[ContextMenu("RePrefab")]
	public void RePrefab()
	{
		this.Replace(this.oldName);
	}

	private void Replace(string name)
	{
		foreach (Transform child in base.transform)
		{
			if (child.name == name)
			{
				GameObject copy = Object.Instantiate<GameObject>(this.newObj, base.transform);
				copy.name = this.newName;
				copy.transform.localPosition = child.localPosition;
				copy.transform.localRotation = child.localRotation;
				copy.transform.localScale = child.localScale;
				copy.transform.SetSiblingIndex(child.GetSiblingIndex());
				Object.DestroyImmediate(child.gameObject);
			}
		}
	}
}
