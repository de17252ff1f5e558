using UnityEngine;

/// <summary>
/// A breakable cube on the Lego track.
/// </summary>
public class BoxCube : MonoBehaviour
{
	public void BreakCube()
	{
		base.gameObject.SetActive(false);
	}
}
