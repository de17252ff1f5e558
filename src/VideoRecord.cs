using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Recording helper that swaps player textures from the skin list; stt holds its current state.
/// </summary>
public class VideoRecord : MonoBehaviour
{
	private void Start()
	{
		this.matPlayer.mainTexture = this.skin[this.stt];
	}

	/// <summary>
	/// Each tap puts the next skin of the list on, the last one followed by the first.
	/// </summary>
	private void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			this.stt = (this.stt + 1) % this.skin.Count;
			this.matPlayer.mainTexture = this.skin[this.stt];
		}
	}

	[SerializeField]
	private List<Texture> skin;

	[SerializeField]
	private Material matPlayer;

	[SerializeField]
	private Animator anim;

	private int stt;
}
