using UnityEngine;

public class SetName : MonoBehaviour
{
	/// <summary>
	/// Runs from the component's context menu in the editor, not at runtime.
	/// </summary>
	[ContextMenu("Child Count")]
	public void ChildCount()
	{
		// The children are numbered in order from x (star triggers are found by such names).
		for (int i = 0; i < base.transform.childCount; i++)
		{
			base.transform.GetChild(i).name = (this.x + i).ToString();
		}
	}

	public int x;
}
