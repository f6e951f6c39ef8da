// Stand-in for Unity's physics: colliders, rigidbodies, the character controller, raycasts and trigger messages.
// Every collider is a box (BoxCollider by its center and size, CharacterController by its radius and height) placed by
// its transform; the world's floor is y = 0. Forces only change a rigidbody's velocity: nothing is simulated.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum CollisionFlags { None = 0, Below = 4 }

	public struct RaycastHit
	{
		public Vector3 point;
		public Vector3 normal;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public class Collider : Component
	{
		public bool isTrigger;

		/// <summary>
		/// The box in the object's own space, before its transform places, turns and scales it.
		/// </summary>
		internal virtual Vector3 BoxCenter { get { return Vector3.zero; } }
		internal virtual Vector3 BoxSize { get { return Vector3.zero; } }

		internal bool Contains(Vector3 point)
		{
			Vector3 p = transform.InverseTransformPoint(point) - BoxCenter;
			Vector3 h = BoxSize * 0.5f;
			return Math.Abs(p.x) <= h.x && Math.Abs(p.y) <= h.y && Math.Abs(p.z) <= h.z;
		}

		/// <summary>
		/// Where a ray from outside first meets the box (slabs in the box's own space, where the ray's parameter is
		/// still the world distance), and the normal of the face it meets.
		/// </summary>
		internal bool Cast(Vector3 origin, Vector3 direction, out float distance, out Vector3 normal)
		{
			Vector3 o = transform.InverseTransformPoint(origin) - BoxCenter;
			Vector3 d = transform.InverseTransformPoint(origin + direction) - BoxCenter - o;
			Vector3 h = BoxSize * 0.5f;
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			Vector3 face = Vector3.zero;
			distance = 0;
			normal = Vector3.zero;
			for (int i = 0; i < 3; i++)
			{
				float oi = At(o, i), di = At(d, i), hi = At(h, i);
				if (Math.Abs(di) < 1e-9f)
				{
					if (Math.Abs(oi) > hi) return false;
					continue;
				}
				float t1 = (-hi - oi) / di, t2 = (hi - oi) / di, side = -1;
				if (t1 > t2) { float t = t1; t1 = t2; t2 = t; side = 1; }
				if (t1 > near) { near = t1; face = Axis(i) * side; }
				far = Math.Min(far, t2);
				if (near > far) return false;
			}
			if (near < 0 || float.IsInfinity(near)) return false;
			distance = near;
			normal = (transform.rotation * face).normalized;
			return true;
		}

		/// <summary>
		/// The world-aligned bounds of the placed box.
		/// </summary>
		internal void Bounds(out Vector3 min, out Vector3 max)
		{
			min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
			max = -min;
			Vector3 h = BoxSize * 0.5f;
			for (int i = 0; i < 8; i++)
			{
				Vector3 corner = transform.TransformPoint(BoxCenter + new Vector3((i & 1) == 0 ? -h.x : h.x, (i & 2) == 0 ? -h.y : h.y, (i & 4) == 0 ? -h.z : h.z));
				min = new Vector3(Math.Min(min.x, corner.x), Math.Min(min.y, corner.y), Math.Min(min.z, corner.z));
				max = new Vector3(Math.Max(max.x, corner.x), Math.Max(max.y, corner.y), Math.Max(max.z, corner.z));
			}
		}

		internal bool Overlaps(Collider other)
		{
			Vector3 aMin, aMax, bMin, bMax;
			Bounds(out aMin, out aMax);
			other.Bounds(out bMin, out bMax);
			return aMin.x < bMax.x && bMin.x < aMax.x && aMin.y < bMax.y && bMin.y < aMax.y && aMin.z < bMax.z && bMin.z < aMax.z;
		}

		static float At(Vector3 v, int i) { return i == 0 ? v.x : (i == 1 ? v.y : v.z); }
		static Vector3 Axis(int i) { return i == 0 ? Vector3.right : (i == 1 ? Vector3.up : Vector3.forward); }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal override Vector3 BoxCenter { get { return center; } }
		internal override Vector3 BoxSize { get { return size; } }
	}

	public class CharacterController : Collider
	{
		public float radius = 0.5f;
		public float height = 2;

		internal override Vector3 BoxSize { get { return new Vector3(radius * 2, height, radius * 2); } }

		/// <summary>
		/// Moves by motion; a move that would take the bottom below the floor stops on it and reports Below.
		/// </summary>
		public CollisionFlags Move(Vector3 motion)
		{
			transform.position = transform.position + motion;
			Vector3 min, max;
			Bounds(out min, out max);
			if (min.y >= 0) return CollisionFlags.None;
			transform.position = transform.position + Vector3.up * -min.y;
			return CollisionFlags.Below;
		}
	}

	public class Rigidbody : Component
	{
		/// <summary>
		/// A force acts over one fixed physics step of this length.
		/// </summary>
		const float step = 0.02f;

		public Vector3 velocity;

		/// <summary>
		/// Pushes away from the explosion, lowered by upwardsModifier so the push lifts, falling off linearly to nothing
		/// at explosionRadius (0: no falloff).
		/// </summary>
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
		{
			float distance = Vector3.Distance(transform.position, explosionPosition);
			if (explosionRadius > 0 && distance > explosionRadius) return;
			float force = explosionRadius > 0 ? explosionForce * (1 - distance / explosionRadius) : explosionForce;
			Vector3 direction = (transform.position - (explosionPosition - Vector3.up * upwardsModifier)).normalized;
			velocity = velocity + direction * (force * step);
		}

		/// <summary>
		/// Only the velocity changes; the body does not spin.
		/// </summary>
		public void AddForceAtPosition(Vector3 force, Vector3 position)
		{
			velocity = velocity + force * step;
		}
	}

	public static class Physics
	{
		static HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();

		static Collider[] Colliders()
		{
			return Host.SceneObjects().Where(g => g.activeSelf).SelectMany(g => g.components.ToArray()).OfType<Collider>()
				.Where(c => !c.destroyed).ToArray();
		}

		/// <summary>
		/// The nearest solid collider the ray meets within distance; those the origin lies inside are skipped.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			Vector3 dir = direction.normalized;
			if (dir == Vector3.zero) return false;
			bool found = false;
			foreach (Collider c in Colliders())
			{
				float d;
				Vector3 normal;
				if (c.isTrigger || c.Contains(origin) || !c.Cast(origin, dir, out d, out normal)) continue;
				if (d > distance || (found && d >= hitInfo.distance)) continue;
				hitInfo = new RaycastHit { point = origin + dir * d, normal = normal, distance = d, collider = c };
				found = true;
			}
			return found;
		}

		/// <summary>
		/// Trigger messages: a trigger that starts or stops overlapping a character controller or a collider with a
		/// rigidbody gets OnTriggerEnter or OnTriggerExit with it. A pair that left the scene is dropped without a message.
		/// </summary>
		internal static void Step()
		{
			Collider[] all = Colliders();
			HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
			foreach (Collider trigger in all.Where(c => c.isTrigger))
				foreach (Collider other in all)
					if (other.owner != trigger.owner && (other is CharacterController || other.rigidbody != null) && trigger.Overlaps(other))
						now.Add(new KeyValuePair<Collider, Collider>(trigger, other));
			HashSet<Collider> live = new HashSet<Collider>(all);
			KeyValuePair<Collider, Collider>[] left = touching.Where(p => !now.Contains(p) && live.Contains(p.Key) && live.Contains(p.Value)).ToArray();
			KeyValuePair<Collider, Collider>[] entered = now.Where(p => !touching.Contains(p)).ToArray();
			touching = now;
			foreach (KeyValuePair<Collider, Collider> pair in left) pair.Key.gameObject.SendMessage("OnTriggerExit", pair.Value);
			foreach (KeyValuePair<Collider, Collider> pair in entered) pair.Key.gameObject.SendMessage("OnTriggerEnter", pair.Value);
		}
	}
}
