using UnityEngine;

public class SetName : MonoBehaviour
{
	/// <summary>
	/// Runs from the component's context menu in the editor, not at runtime.
	/// </summary>
	[ContextMenu("Child Count")]
	public void ChildCount()
	{
	}

	public int x;
}
