using UnityEngine;

public class MaterialMover : MonoBehaviour
{
	public float scrollSpeed = 0.5f;

	public Renderer rend;

	private void Start()
	{

	}

	/// <summary>
	/// Runs every rendered frame, so scrolling by scrollSpeed needs scaling by Time.deltaTime to
	/// stay frame-rate independent.
	/// </summary>
	private void Update()
	{

	}
}
