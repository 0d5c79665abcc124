// Stand-in for UnityEngine's 2D physics queries: colliders are boxes in the x/y plane; a ray hits the collider
// that contains its origin point.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
		public Vector2 offset { get; set; }
		public bool isTrigger { get; set; }

		// Whether the world point lies inside the collider (x/y plane).
		public virtual bool OverlapPoint(Vector2 point) { return false; }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size { get; set; } = Vector2.one;

		public override bool OverlapPoint(Vector2 point)
		{
			Vector3 local = transform.InverseTransformPoint(new Vector3(point.x, point.y, transform.position.z));
			Vector2 s = size, c = offset;
			return Math.Abs(local.x - c.x) <= s.x / 2f && Math.Abs(local.y - c.y) <= s.y / 2f;
		}
	}

	public struct RaycastHit2D
	{
		Collider2D hitCollider;
		Vector2 hitPoint;
		float hitDistance;

		internal RaycastHit2D(Collider2D c, Vector2 p, float distance) { hitCollider = c; hitPoint = p; hitDistance = distance; }

		public Collider2D collider { get { return hitCollider; } }
		public Transform transform { get { return hitCollider != null ? hitCollider.transform : null; } }
		public Vector2 point { get { return hitPoint; } }
		public Vector2 normal { get { return Vector2.zero; } }
		public float distance { get { return hitDistance; } }
		public float fraction { get { return 0f; } }
		public static implicit operator bool(RaycastHit2D hit) { return hit.hitCollider != null; }
	}

	public static class Physics2D
	{
		public const int DefaultRaycastLayers = -5;

		// The colliders containing the point, the last made first (as the one drawn on top).
		static List<Collider2D> At(Vector2 point)
		{
			List<Collider2D> hits = new List<Collider2D>();
			foreach (Object o in Object.FindObjectsOfType(typeof(Collider2D)))
			{
				Collider2D c = (Collider2D)o;
				if (c.enabled && c.OverlapPoint(point)) hits.Insert(0, c);
			}
			return hits;
		}

		// A ray (as from Camera.ScreenPointToRay, along z) hits the collider that contains its origin, else nothing.
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) { return Raycast(origin, direction, float.PositiveInfinity); }

		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
		{
			List<Collider2D> hits = At(origin);
			return hits.Count > 0 ? new RaycastHit2D(hits[0], origin, 0f) : new RaycastHit2D();
		}

		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask) { return Raycast(origin, direction, distance); }

		public static Collider2D OverlapPoint(Vector2 point)
		{
			List<Collider2D> hits = At(point);
			return hits.Count > 0 ? hits[0] : null;
		}
	}
}
