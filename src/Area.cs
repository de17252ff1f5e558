using UnityEngine;

/// <summary>
/// A place bricks are dragged from; while one of its bricks is held it takes no drag and its
/// board is hidden.
/// </summary>
public class Area : MonoBehaviour
{
	public bool isDrag = true;

	public GameObject board;
}
