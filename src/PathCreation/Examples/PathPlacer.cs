using UnityEngine;

namespace PathCreation.Examples
{
	/// <summary>
	/// Runs in edit mode so placed objects refresh while editing the path.
	/// </summary>
	[ExecuteInEditMode]
	public class PathPlacer : PathSceneTool
	{
		private void Generate()
		{
		}

		private void DestroyObjects()
		{
		}

		protected override void PathUpdated()
		{
		}

		public PathPlacer()
		{
		}

		public GameObject	prefab;

		public GameObject	holder;

		public float	spacing;

		/// <summary>
		/// Lower bound on spacing so placement along the path stays finite.
		/// </summary>
		private const float	minSpacing = 0.1f;
	}
}
