using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Recording helper that swaps player textures from the skin list; stt holds its current state.
/// </summary>
public class VideoRecord : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	[SerializeField]
	private List<Texture> skin;

	[SerializeField]
	private Material matPlayer;

	[SerializeField]
	private Animator anim;

	private int stt;
}
