// Part of the Unity engine stand-in: Physics (ray casts against collider boxes), colliders, Rigidbody, CharacterController, Collision.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum QueryTriggerInteraction { UseGlobal = 0, Ignore = 1, Collide = 2 }
	public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }
	[Flags] public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }
	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
		FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
	}

	/// <summary>Ray casts test the world-space bounding box of every enabled collider on an active object (spheres and capsules as boxes).</summary>
	public class Physics
	{
		public const int IgnoreRaycastLayer = 4, DefaultRaycastLayers = ~IgnoreRaycastLayer, AllLayers = ~0;
		public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);
		public static bool queriesHitTriggers { get; set; } = true;

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
		{
			var hits = RaycastAll(ray, maxDistance, layerMask, queryTriggerInteraction);
			hitInfo = hits.Length > 0 ? hits[0] : default;
			return hits.Length > 0;
		}
		public static bool Raycast(Ray ray, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
			=> Raycast(ray, out _, maxDistance, layerMask, queryTriggerInteraction);
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
			=> Raycast(new Ray(origin, direction), out hitInfo, maxDistance, layerMask, queryTriggerInteraction);
		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
			=> Raycast(new Ray(origin, direction), out _, maxDistance, layerMask, queryTriggerInteraction);

		/// <summary>Every hit, nearest first.</summary>
		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
		{
			bool triggers = queryTriggerInteraction == QueryTriggerInteraction.UseGlobal ? queriesHitTriggers : queryTriggerInteraction == QueryTriggerInteraction.Collide;
			var hits = new List<RaycastHit>();
			foreach (var o in Engine.Find(typeof(Collider), false))
			{
				var c = (Collider)o;
				if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0 || c.isTrigger && !triggers) continue;
				var b = c.bounds;
				if (!b.IntersectRay(ray, out float d) || d > maxDistance) continue;
				var p = ray.GetPoint(d); var q = p - b.center; var n = Vector3.zero;
				float best = -1;
				for (int i = 0; i < 3; i++) { float r = b.extents[i] > 0 ? Math.Abs(q[i]) / b.extents[i] : 1; if (r > best) { best = r; n = Vector3.zero; n[i] = Math.Sign(q[i]); } }
				hits.Add(new RaycastHit { collider = c, point = p, distance = d, normal = n });
			}
			hits.Sort((a, b) => a.distance.CompareTo(b.distance));
			return hits.ToArray();
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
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
		public Vector3 center, size = Vector3.one;
		internal override Bounds Local => new Bounds(center, size);
	}

	public class SphereCollider : Collider
	{
		public Vector3 center; public float radius = 0.5f;
		internal override Bounds Local => new Bounds(center, Vector3.one * radius * 2);
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center; public float radius = 0.5f, height = 2; public int direction = 1;
		internal override Bounds Local { get { var s = Vector3.one * radius * 2; s[direction] = Math.Max(height, radius * 2); return new Bounds(center, s); } }
	}


	/// <summary>Move shifts the transform by the motion (no sweeping); isGrounded stays false.</summary>
	public class CharacterController : Collider
	{
		public Vector3 center; public float radius = 0.5f, height = 2;
		public bool isGrounded { get; private set; }
		internal override Bounds Local { get { var s = Vector3.one * radius * 2; s.y = Math.Max(height, radius * 2); return new Bounds(center, s); } }
		public CollisionFlags Move(Vector3 motion)
		{
			transform.position += motion;
			return CollisionFlags.None;
		}
	}

	/// <summary>Integrates velocity (gravity, forces, drag, frozen axes) into its transform at every fixed step unless kinematic or asleep; no rotation.</summary>
	public class Rigidbody : Component
	{
		public float mass = 1, drag;
		public bool useGravity = true, isKinematic;
		public RigidbodyConstraints constraints;
		[NonSerialized] Vector3 v, force;
		[NonSerialized] bool asleep;
		public Vector3 velocity { get => v; set { v = value; asleep = false; } }
		public bool freezeRotation
		{
			get => (constraints & RigidbodyConstraints.FreezeRotation) == RigidbodyConstraints.FreezeRotation;
			set => constraints = value ? constraints | RigidbodyConstraints.FreezeRotation : constraints & ~RigidbodyConstraints.FreezeRotation;
		}
		public Vector3 position { get => transform.position; set => transform.position = value; }
		public void MovePosition(Vector3 position) => transform.position = position;
		public void AddForce(Vector3 f, ForceMode mode = ForceMode.Force)
		{
			asleep = false;
			switch (mode)
			{
				case ForceMode.Force: force += f / mass; break;
				case ForceMode.Acceleration: force += f; break;
				case ForceMode.Impulse: v += f / mass; break;
				default: v += f; break;
			}
		}
		public void Sleep() { asleep = true; v = force = Vector3.zero; }
		public bool IsSleeping() => asleep;

		internal void Step(float dt)
		{
			if (isKinematic || asleep) { force = Vector3.zero; return; }
			v += ((useGravity ? Physics.gravity : Vector3.zero) + force) * dt;
			force = Vector3.zero;
			v *= 1f / (1f + drag * dt);
			for (int i = 0; i < 3; i++) if (((int)constraints & (2 << i)) != 0) v[i] = 0;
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
		public Rigidbody rigidbody => collider?.attachedRigidbody;
	}
}
