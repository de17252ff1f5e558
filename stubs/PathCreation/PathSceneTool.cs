// Stand-in for Path Creator's example base class (PathCreation.Examples.PathSceneTool): a tool that rebuilds when its path changes.
using UnityEngine;

namespace PathCreation.Examples
{
	public abstract class PathSceneTool : MonoBehaviour
	{
		public PathCreator pathCreator;

		protected VertexPath path => pathCreator.path;

		/// <summary>What the editor calls when the path changes or on its update button.</summary>
		public void TriggerUpdate()
		{
			PathUpdated();
		}

		protected abstract void PathUpdated();
	}
}
