using PathCreation;
using UnityEngine;

namespace PathCreation.Examples
{
	/// <summary>
	/// Needs a PathCreator on the same object to receive the generated path.
	/// </summary>
	[RequireComponent(typeof(PathCreator))]
	public class GeneratePathExample : MonoBehaviour
	{
		private void Start()
		{
		}

		public bool closedLoop;

		public Transform[] waypoints;
	}
}
