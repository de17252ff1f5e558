using UnityEngine;

namespace PathCreation.Examples
{
	/// <summary>
	/// Moves this object along the path at speed units per second.
	/// </summary>
	public class PathFollower : MonoBehaviour
	{
		private void Start()
		{
		}

		private void Update()
		{
		}

		private void OnPathChanged()
		{
		}

		public PathCreator	pathCreator;

		/// <summary>
		/// Decides what happens once distanceTravelled passes the path end.
		/// </summary>
		public EndOfPathInstruction	endOfPathInstruction;

		public float	speed;

		private float	distanceTravelled;
	}
}
