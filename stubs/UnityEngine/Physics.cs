// Part of the Unity engine stand-in: Physics (ray casts against collider boxes), colliders, Rigidbody, CharacterController, Collision.
using System;

namespace UnityEngine
{
	public enum ForceMode { VelocityChange = 2 }
	[Flags] public enum CollisionFlags { None = 0 }
	[Flags] public enum RigidbodyConstraints { None = 0 }

	/// <summary>Ray casts test the world-space bounding box of every enabled collider on an active object (capsules as boxes).</summary>
	public class Physics
	{
		public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);

		/// <summary>The nearest hit.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = default;
			float nearest = maxDistance;
			bool found = false;
			foreach (Collider c in Engine.Find(typeof(Collider), false))
			{
				if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
				if (!c.bounds.IntersectRay(ray, out float d) || d > nearest || found && d == nearest) continue;
				hitInfo = new RaycastHit { collider = c };
				nearest = d; found = true;
			}
			return found;
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
			=> Raycast(new Ray(origin, direction), out hitInfo, maxDistance, layerMask);
	}

	/// <summary>A collider's local box is a unit cube about its centre.</summary>
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		internal virtual Bounds Local => new Bounds(Vector3.zero, Vector3.one);
		/// <summary>World axis-aligned box around the collider's local box, through the transform's position, rotation and scale.</summary>
		public Bounds bounds
		{
			get
			{
				var l = Local; var t = transform; var b = new Bounds(t.TransformPoint(l.center), Vector3.zero);
				for (int i = 0; i < 8; i++) b.Encapsulate(t.TransformPoint(l.center + Vector3.Scale(l.extents, new Vector3((i & 1) * 2 - 1, (i & 2) - 1, (i & 4) / 2 - 1))));
				return b;
			}
		}
	}

	public class BoxCollider : Collider
	{
	}

	/// <summary>The default capsule: radius 0.5, height 2, along y.</summary>
	public class CapsuleCollider : Collider
	{
		internal override Bounds Local => new Bounds(Vector3.zero, new Vector3(1, 2, 1));
	}

	/// <summary>The default capsule (radius 0.5, height 2); Move shifts the transform by the motion (no sweeping).</summary>
	public class CharacterController : Collider
	{
		internal override Bounds Local => new Bounds(Vector3.zero, new Vector3(1, 2, 1));
		public CollisionFlags Move(Vector3 motion)
		{
			transform.position += motion;
			return CollisionFlags.None;
		}
	}

	/// <summary>Integrates velocity (with gravity) into its transform at every fixed step unless kinematic or asleep; no rotation.</summary>
	public class Rigidbody : Component
	{
		public bool useGravity = true, isKinematic;
		public RigidbodyConstraints constraints;
		public bool freezeRotation;
		[NonSerialized] Vector3 v;
		[NonSerialized] bool asleep;
		public Vector3 velocity { get => v; set { v = value; asleep = false; } }
		public Vector3 position { get => transform.position; set => transform.position = value; }
		public void AddForce(Vector3 force, ForceMode mode) { asleep = false; v += force; }
		public void Sleep() { asleep = true; v = Vector3.zero; }

		internal void Step(float dt)
		{
			if (isKinematic || asleep) return;
			if (useGravity) v += Physics.gravity * dt;
			transform.position += v * dt;
		}
	}

	/// <summary>What OnCollisionEnter receives from EngineHost.Collide: the other collider and its object.</summary>
	public class Collision
	{
		public Collision(Collider other) { collider = other; }
		public Collider collider { get; }
		public GameObject gameObject => collider?.gameObject;
		public Transform transform => collider?.transform;
	}
}
