using UnityEngine;

namespace PathCreation.Examples
{
	/// <summary>
	/// Runs in edit mode so placed objects refresh while editing the path.
	/// </summary>
	[ExecuteInEditMode]
	public class PathPlacer : PathSceneTool
	{
		/// <summary>
		/// Copies of prefab stand under holder along the path, spacing apart from its start, facing along it.
		/// </summary>
		private void Generate()
		{
			this.DestroyObjects();
			float step = Mathf.Max(minSpacing, this.spacing);
			for (float dst = 0f; dst < this.path.length; dst += step)
			{
				Object.Instantiate<GameObject>(this.prefab, this.path.GetPointAtDistance(dst), this.path.GetRotationAtDistance(dst), this.holder.transform);
			}
		}

		private void DestroyObjects()
		{
			for (int i = this.holder.transform.childCount - 1; i >= 0; i--)
			{
				Object.DestroyImmediate(this.holder.transform.GetChild(i).gameObject);
			}
		}

		protected override void PathUpdated()
		{
			this.Generate();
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
