using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Scene-wide key display, reached through the static Ins field; lstKeyPlayer holds one object per
/// key.
/// </summary>
public class KeyManager : MonoBehaviour
{
	public static KeyManager Ins;

	public CanvasGroup canvasGroup;

	[SerializeField]
	private Vector3 _root;

	[SerializeField]
	private Vector3 _switchPos;

	[SerializeField]
	private List<GameObject> lstKeyPlayer;
	private void Awake()
	{
	}

	public void UpdateKey()
	{
	}

	public void AddKey()
	{
	}

	private IEnumerator IeShow(int curKey)
	{
		return null;
	}

	public void RemoveAllKey()
	{
	}
}
