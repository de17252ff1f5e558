/*
 * Scrolls a renderer's main texture upward at scrollSpeed per second, falling back to this
 * object's Renderer if none is assigned.
 */
using UnityEngine;

public class MaterialMover : MonoBehaviour
{
	public float scrollSpeed = 0.5f;

	public Renderer rend;

	private void Start()
	{
		if (this.rend == null)
		{
			this.rend = base.GetComponent<Renderer>();
		}
	}

	private void Update()
	{
		this.rend.material.mainTextureOffset += new Vector2(0f, this.scrollSpeed * Time.deltaTime);
	}
}
