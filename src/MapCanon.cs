/*
 * A component whose Start and Update methods both do nothing.
 */
using UnityEngine;

public class MapCanon : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}
}
