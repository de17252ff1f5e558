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
		/// <summary>
		/// The path runs through the waypoints, back to the first when closedLoop is set.
		/// </summary>
		private void Start()
		{
			if (this.waypoints.Length > 0)
			{
				base.GetComponent<PathCreator>().bezierPath = new BezierPath(this.waypoints, this.closedLoop, PathSpace.xyz);
			}
		}

		public bool closedLoop;

		public Transform[] waypoints;
	}
}
