// Stand-in for the Unity engine, not the engine itself: rigidbodies that integrate forces and
// velocity (mass 1, no gravity, no contacts: the host delivers contacts), collider bounds,
// raycasts against those bounds, and the layer table.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Physics.step advances every rigidbody on an active object by the fixed time step. Colliders
	/// turn their transform into axis-aligned bounds, which both raycasts test with the shared slab
	/// test.
	/// </summary>
	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
		FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
		FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
	}

	public enum RigidbodyInterpolation { None, Interpolate, Extrapolate }
	public enum CollisionDetectionMode { Discrete, Continuous, ContinuousDynamic }

	public class PhysicsMaterial2D : Object { }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		/// <summary>Radians a second about each axis.</summary>
		public Vector3 angularVelocity;
		public RigidbodyConstraints constraints;
		public RigidbodyInterpolation interpolation;
		public CollisionDetectionMode collisionDetectionMode;
		Vector3 force;

		public bool freezeRotation
		{
			get { return (constraints & RigidbodyConstraints.FreezeRotation) == RigidbodyConstraints.FreezeRotation; }
			set { constraints = value ? constraints | RigidbodyConstraints.FreezeRotation : constraints & ~RigidbodyConstraints.FreezeRotation; }
		}

		public void AddForce(Vector3 f) { force += f; }

		internal void step(float dt)
		{
			velocity += force * dt;
			force = Vector3.zero;
			if ((constraints & RigidbodyConstraints.FreezePositionX) != 0) velocity.x = 0;
			if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) velocity.y = 0;
			if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) velocity.z = 0;
			// The X and Y rotation freeze flags are ignored, and only angularVelocity.z turns the
			// body, unlike Unity, which integrates and freezes each axis.
			if ((constraints & RigidbodyConstraints.FreezeRotationZ) != 0) angularVelocity = Vector3.zero;
			transform.position += velocity * dt;
			if (angularVelocity.z != 0) transform.rotation = Quaternion.AngleAxis(angularVelocity.z * Mathf.Rad2Deg * dt, Vector3.forward) * transform.rotation;
		}
	}

	public abstract class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public abstract Bounds bounds { get; }
		internal bool live { get { return enabled && !destroyed && gameObject.activeInHierarchy; } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		public override Bounds bounds { get { return Physics.boundsOf(transform, center, size); } }
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		public override Bounds bounds { get { return Physics.boundsOf(transform, center, Vector3.one * radius * 2); } }
	}

	public class Collider2D : Component
	{
		public bool enabled = true;
		public Vector2 offset;
		public Vector2 size = new Vector2(1, 1);
		public Bounds bounds { get { return Physics.boundsOf(transform, offset, size); } }
	}

	public class BoxCollider2D : Collider2D { }

	/// <summary>A contact that the host delivers: the other collider and what it belongs to.</summary>
	public class Collision
	{
		public Collision(Collider other) { collider = other; }
		public Collider collider { get; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
		public Rigidbody rigidbody { get { return collider.GetComponent<Rigidbody>(); } }
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
	}

	public static class LayerMask
	{
		static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "GroundMeshCollider", "HitEnemy", "BG" };
		public static int NameToLayer(string name) { return Array.IndexOf(names, name); }
	}

	public static class Physics
	{
		static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();

		internal static void reset() { ignored.Clear(); }

		public static void IgnoreCollision(Collider a, Collider b, bool ignore = true)
		{
			if (ignore) { ignored.Add((a, b)); ignored.Add((b, a)); }
			else { ignored.Remove((a, b)); ignored.Remove((b, a)); }
		}

		public static bool GetIgnoreCollision(Collider a, Collider b) { return ignored.Contains((a, b)); }

		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask)
		{
			return Engine.objects.Where(go => go.activeInHierarchy && (layerMask & (1 << go.layer)) != 0)
				.SelectMany(go => go.GetComponents<Collider>()).Any(c => c.live && hits(c.bounds, origin, direction, maxDistance));
		}

		/// <summary>
		/// The box is moved and scaled but not rotated, so a rotated collider keeps its unrotated
		/// extents, unlike Unity, whose bounds enclose the rotated shape.
		/// </summary>
		internal static Bounds boundsOf(Transform t, Vector3 center, Vector3 size)
		{
			Vector3 s = t.lossyScale;
			var abs = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z));
			return new Bounds(t.TransformPoint(center), Vector3.Scale(size, abs));
		}

		/// <summary>Slab test of a ray against a box, within the distance; a ray that starts inside hits.</summary>
		internal static bool hits(Bounds b, Vector3 origin, Vector3 dir, float maxDistance)
		{
			dir = dir.normalized;
			float near = 0, far = maxDistance;
			float[] o = { origin.x, origin.y, origin.z }, d = { dir.x, dir.y, dir.z };
			float[] min = { b.min.x, b.min.y, b.min.z }, max = { b.max.x, b.max.y, b.max.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-7f)
				{
					if (o[i] < min[i] || o[i] > max[i]) return false;
					continue;
				}
				float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
				if (near > far) return false;
			}
			return true;
		}

		internal static void step()
		{
			foreach (Rigidbody rb in Object.FindObjectsOfType<Rigidbody>())
				if (!rb.destroyed) rb.step(Time.fixedDeltaTime);
		}
	}

	public static class Physics2D
	{
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			var hit = new RaycastHit2D();
			foreach (Collider2D c in Engine.objects.Where(go => go.activeInHierarchy && (layerMask & (1 << go.layer)) != 0).SelectMany(go => go.GetComponents<Collider2D>()))
			{
				Bounds b = c.bounds;
				b.extents.z = 1;
				b.center.z = 0;
				// The first enabled collider in object order is returned, not the nearest, unlike
				// Unity, which reports the closest hit.
				if (c.enabled && Physics.hits(b, origin, direction, distance)) { hit.collider = c; break; }
			}
			return hit;
		}
	}
}
