using System;
using UnityEngine;

public class Chest : MonoBehaviour
{
	private void OnEnable()
	{
	}

	public void Chest_Open()
	{
	}

	/// <summary>
	/// Takes a caller-supplied Action; the parameter is a delegate and may be null.
	/// </summary>
	public void AutoBuilder(Action _action)
	{
	}

	[SerializeField]
	private Animator anim;

	[SerializeField]
	private Transform transChest;

	private Vector3 transStart;

	private float timeEnd;

	private bool autoBuild;
}
