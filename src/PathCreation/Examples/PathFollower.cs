/*
 * Moves this object along the PathCreator's path at speed units per second, setting position and
 * rotation from the distance travelled each frame; after the path changes, the distance restarts
 * at the object's nearest point.
 */
using UnityEngine;

namespace PathCreation.Examples
{
	public class PathFollower : MonoBehaviour
	{
		private void Start()
		{
			this.pathCreator.pathUpdated += this.OnPathChanged;
		}

		private void Update()
		{
			// The distance only grows, so how it behaves past the path's end is left to
			// endOfPathInstruction.
			this.distanceTravelled += this.speed * Time.deltaTime;
			base.transform.position = this.pathCreator.path.GetPointAtDistance(this.distanceTravelled, this.endOfPathInstruction);
			base.transform.rotation = this.pathCreator.path.GetRotationAtDistance(this.distanceTravelled, this.endOfPathInstruction);
		}

		/// <summary>
		/// A changed path is taken up again from its point nearest to this object.
		/// </summary>
		private void OnPathChanged()
		{
			this.distanceTravelled = this.pathCreator.path.GetClosestDistanceAlongPath(base.transform.position);
		}

		public PathCreator	pathCreator;

		public EndOfPathInstruction	endOfPathInstruction;

		public float	speed;

		private float	distanceTravelled;
	}
}
