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

	}

	[ContextMenu("ReName")]
	public void ReName()
	{

	}

	[ContextMenu("RePrefab")]
	public void RePrefab()
	{

	}
}
