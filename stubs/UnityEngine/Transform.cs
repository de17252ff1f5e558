// Part of the Unity engine stand-in: Transform and RectTransform (hierarchy, local/world position, rotation and scale).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Local position/rotation/scale under a parent; world values are composed through the parents (no shear).</summary>
	public class Transform : Component, IEnumerable
	{
		internal Vector3 localPos, localScl = Vector3.one;
		internal Quaternion localRot = Quaternion.identity;
		[NonSerialized] internal Transform par;
		[NonSerialized] internal readonly List<Transform> children = new List<Transform>();

		internal void CopyFrom(Transform o)
		{
			localPos = o.localPos; localRot = o.localRot; localScl = o.localScl; par = o.par;
			if (par != null) par.children[par.children.IndexOf(o)] = this;
			children.AddRange(o.children); foreach (var c in children) c.par = this;
		}

		public Transform parent { get => par; set => SetParent(value, true); }
		public void SetParent(Transform p) => SetParent(p, true);
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (ReferenceEquals(p, par)) return;
			for (var t = p; t != null; t = t.par) if (t == this) throw new InvalidOperationException("A transform cannot be parented under itself");
			Vector3 pos = position, scl = lossyScale; Quaternion rot = rotation;
			bool was = go.activeInHierarchy;
			par?.children.Remove(this);
			par = p;
			p?.children.Add(this);
			if (worldPositionStays) { position = pos; rotation = rot; localScale = p == null ? scl : Div(scl, p.lossyScale); }
			if (p != null && p.go.isAsset && !go.isAsset) Engine.MakeAsset(go);
			else if (!go.isAsset && was != go.activeInHierarchy) Engine.ActiveChanged(go, !was);
		}

		public Vector3 localPosition { get => localPos; set => localPos = value; }
		public Quaternion localRotation { get => localRot; set => localRot = value.normalized; }
		public Vector3 localScale { get => localScl; set => localScl = value; }
		public Vector3 localEulerAngles { get => localRot.eulerAngles; set => localRot = Quaternion.Euler(value); }
		public Vector3 position { get => par == null ? localPos : par.TransformPoint(localPos); set => localPos = par == null ? value : par.InverseTransformPoint(value); }
		public Quaternion rotation { get => par == null ? localRot : par.rotation * localRot; set => localRot = (par == null ? value : Quaternion.Inverse(par.rotation) * value).normalized; }
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 lossyScale => par == null ? localScl : Vector3.Scale(par.lossyScale, localScl);
		public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value); }

		static Vector3 Div(Vector3 a, Vector3 b) => new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);
		public Vector3 TransformPoint(Vector3 p) { var v = localPos + localRot * Vector3.Scale(localScl, p); return par == null ? v : par.TransformPoint(v); }
		public Vector3 InverseTransformPoint(Vector3 w) { var p = par == null ? w : par.InverseTransformPoint(w); return Div(Quaternion.Inverse(localRot) * (p - localPos), localScl); }

		/// <summary>Rotations are about the local axes.</summary>
		public void Rotate(Vector3 eulers) => localRotation = localRot * Quaternion.Euler(eulers);
		public void Rotate(float xAngle, float yAngle, float zAngle) => Rotate(new Vector3(xAngle, yAngle, zAngle));
		public void Rotate(Vector3 axis, float angle) => localRotation = localRot * Quaternion.AngleAxis(angle, axis);
		public void LookAt(Transform target) => LookAt(target.position);
		public void LookAt(Vector3 worldPosition) { var d = worldPosition - position; if (d != Vector3.zero) rotation = Quaternion.LookRotation(d); }

		public Transform root { get { var t = this; while (t.par != null) t = t.par; return t; } }
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		/// <summary>A descendant by name, or by path "A/B" below this transform (inactive ones included).</summary>
		public Transform Find(string n)
		{
			var t = this;
			foreach (var part in n.Split('/')) { t = t.children.Find(c => c.go.objName == part); if (t == null) return null; }
			return t;
		}
		public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
		/// <summary>
		/// A transform with no parent gives 0 in this stub, whereas Unity returns its index among
		/// the scene's root objects.
		/// </summary>
		public int GetSiblingIndex() => par == null ? 0 : par.children.IndexOf(this);
		/// <summary>
		/// Without a parent this stub does nothing, whereas Unity reorders the scene's root
		/// objects.
		/// </summary>
		public void SetSiblingIndex(int index) { if (par == null) return; par.children.Remove(this); par.children.Insert(Math.Clamp(index, 0, par.children.Count), this); }
	}

	/// <summary>
	/// UI transform. The stand-in reads a UI element's transform position as screen pixels (a screen-space overlay canvas):
	/// anchoredPosition is the local x/y, and the element's rect is position ± sizeDelta × lossyScale / 2.
	/// </summary>
	public sealed class RectTransform : Transform
	{
		public Vector2 sizeDelta = new Vector2(100, 100);
		public Vector2 anchoredPosition { get => localPos; set => localPos = new Vector3(value.x, value.y, localPos.z); }
		internal bool Contains(Vector2 screen)
		{
			var p = position; var s = lossyScale;
			return Math.Abs(screen.x - p.x) <= Math.Abs(sizeDelta.x * s.x) / 2 && Math.Abs(screen.y - p.y) <= Math.Abs(sizeDelta.y * s.y) / 2;
		}
	}
}
