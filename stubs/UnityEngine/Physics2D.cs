// Stand-in for UnityEngine's 2D physics queries: colliders are boxes in the x/y plane; a ray hits the collider
// that contains its origin point.
using System;

namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
		// Whether the world point lies inside the collider (x/y plane).
		internal virtual bool OverlapPoint(Vector2 point) { return false; }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size { get; set; } = Vector2.one;

		internal override bool OverlapPoint(Vector2 point)
		{
			Vector3 local = transform.InverseTransformPoint(new Vector3(point.x, point.y, transform.position.z));
			return Math.Abs(local.x) <= size.x / 2f && Math.Abs(local.y) <= size.y / 2f;
		}
	}

	public struct RaycastHit2D
	{
		Collider2D hitCollider;
		Vector2 hitPoint;

		internal RaycastHit2D(Collider2D c, Vector2 p) { hitCollider = c; hitPoint = p; }

		public Collider2D collider { get { return hitCollider; } }
		public Vector2 point { get { return hitPoint; } }
	}

	public static class Physics2D
	{
		// A ray (as from Camera.ScreenPointToRay, along z) hits the collider that contains its origin (the last
		// made, as the one drawn on top), else nothing.
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			Collider2D hit = null;
			foreach (Object o in Object.FindObjectsOfType(typeof(Collider2D)))
			{
				Collider2D c = (Collider2D)o;
				if (c.enabled && c.OverlapPoint(origin)) hit = c;
			}
			return hit != null ? new RaycastHit2D(hit, origin) : new RaycastHit2D();
		}
	}
}
