// Stand-in for Path Creator (PathCreation): a path is the polyline through its points, measured by distance along it.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace PathCreation
{
	public enum EndOfPathInstruction { Loop, Stop }

	public enum PathSpace { xyz }

	/// <summary>The path's anchor points (straight segments between them in this stand-in).</summary>
	public class BezierPath
	{
		internal readonly List<Vector3> points;

		public BezierPath(IEnumerable<Vector3> points, bool isClosed = false, PathSpace space = PathSpace.xyz)
		{
			this.points = points.ToList();
			IsClosed = isClosed;
		}

		public BezierPath(IEnumerable<Transform> transforms, bool isClosed = false, PathSpace space = PathSpace.xyz)
			: this(transforms.Select(t => t.position), isClosed, space) { }

		public bool IsClosed { get; }
	}

	public class VertexPath
	{
		private readonly Vector3[] points;
		private readonly float[] distances;

		/// <summary>
		/// Anchors are joined by straight lines in this stub. Path Creator's VertexPath samples the
		/// Bezier curve between them, so lengths and in-between points differ.
		/// </summary>
		public VertexPath(BezierPath bezierPath)
		{
			var list = bezierPath == null ? new List<Vector3>() : new List<Vector3>(bezierPath.points);
			if (bezierPath != null && bezierPath.IsClosed && list.Count > 1) list.Add(list[0]);
			points = list.ToArray();
			distances = new float[points.Length];
			for (int i = 1; i < points.Length; i++) distances[i] = distances[i - 1] + Vector3.Distance(points[i - 1], points[i]);
			length = points.Length > 0 ? distances[points.Length - 1] : 0f;
		}

		public float length { get; }

		public Vector3 GetPointAtDistance(float dst, EndOfPathInstruction endOfPathInstruction = EndOfPathInstruction.Loop)
		{
			if (points.Length < 2) return points.Length == 1 ? points[0] : Vector3.zero;
			int i = Segment(dst, endOfPathInstruction, out float t);
			return Vector3.Lerp(points[i], points[i + 1], t);
		}

		public Vector3 GetDirectionAtDistance(float dst, EndOfPathInstruction endOfPathInstruction = EndOfPathInstruction.Loop)
		{
			if (points.Length < 2) return Vector3.forward;
			int i = Segment(dst, endOfPathInstruction, out float t);
			return (points[i + 1] - points[i]).normalized;
		}

		public Quaternion GetRotationAtDistance(float dst, EndOfPathInstruction endOfPathInstruction = EndOfPathInstruction.Loop)
		{
			// In this stub the rotation looks along the segment with world up. Path Creator also
			// rolls it by the path's normal.
			return Quaternion.LookRotation(GetDirectionAtDistance(dst, endOfPathInstruction));
		}

		public float GetClosestDistanceAlongPath(Vector3 worldPoint)
		{
			float best = float.MaxValue, result = 0f;
			for (int i = 0; i + 1 < points.Length; i++)
			{
				Vector3 seg = points[i + 1] - points[i];
				float segLength = distances[i + 1] - distances[i];
				float t = segLength > 0f ? Mathf.Clamp01(Vector3.Dot(worldPoint - points[i], seg) / (segLength * segLength)) : 0f;
				float d = Vector3.Distance(worldPoint, points[i] + seg * t);
				if (d < best) { best = d; result = distances[i] + segLength * t; }
			}
			return result;
		}

		/// <summary>The segment holding distance dst (mapped by the end instruction) and the fraction along it.</summary>
		private int Segment(float dst, EndOfPathInstruction end, out float t)
		{
			if (length <= 0f) { t = 0f; return 0; }
			if (end == EndOfPathInstruction.Stop) dst = Mathf.Clamp(dst, 0f, length);
			else dst = ((dst % length) + length) % length;
			int i = 0;
			while (i < points.Length - 2 && distances[i + 1] < dst) i++;
			float segLength = distances[i + 1] - distances[i];
			t = segLength > 0f ? Mathf.Clamp01((dst - distances[i]) / segLength) : 0f;
			return i;
		}
	}

	public class PathCreator : MonoBehaviour
	{
		public event Action pathUpdated;

		private BezierPath bezier;
		private VertexPath vertexPath;

		public BezierPath bezierPath
		{
			get { return bezier; }
			set { bezier = value; TriggerPathUpdate(); }
		}

		public VertexPath path => vertexPath ?? (vertexPath = new VertexPath(bezier));

		public void TriggerPathUpdate()
		{
			vertexPath = null;
			pathUpdated?.Invoke();
		}
	}
}
