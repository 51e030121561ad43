// Stand-in for Unity's 2D physics: box and circle colliders from the transform, the point raycast the
// camera's ray makes, Rigidbody2D moved by its velocity (no gravity), and OnTriggerEnter2D once when two
// colliders start to overlap and one side has a Rigidbody2D. 3D colliders only keep `enabled`.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Behaviour { }
	public class BoxCollider : Collider { }

	public class Collider2D : Behaviour
	{
		internal bool Live { get { return enabled && !destroyed && gameObject.activeInHierarchy; } }
		internal Vector2 Scale { get { Vector3 s = transform.root.localScale; return new Vector2(Math.Abs(s.x), Math.Abs(s.y)); } }
		internal Vector2 Center { get { return transform.position; } }
		/// <summary>Half extents of the box (for a circle: of the square around it).</summary>
		internal Vector2 Half { get { return new Vector2(0.5f * Scale.x, 0.5f * Scale.y); } }
		internal virtual float Radius { get { return -1f; } }

		internal bool Contains(Vector2 p)
		{
			Vector2 c = Center;
			if (Radius >= 0f) return Vector2.Distance(c, p) <= Radius;
			return Math.Abs(p.x - c.x) <= Half.x && Math.Abs(p.y - c.y) <= Half.y;
		}

		internal bool Overlaps(Collider2D o)
		{
			if (Radius >= 0f && o.Radius >= 0f) return Vector2.Distance(Center, o.Center) <= Radius + o.Radius;
			if (Radius >= 0f) return o.Overlaps(this);
			Vector2 c = Center, oc = o.Center;
			if (o.Radius >= 0f)
			{
				float nx = Math.Max(c.x - Half.x, Math.Min(oc.x, c.x + Half.x));
				float ny = Math.Max(c.y - Half.y, Math.Min(oc.y, c.y + Half.y));
				return Vector2.Distance(new Vector2(nx, ny), oc) <= o.Radius;
			}
			return Math.Abs(c.x - oc.x) <= Half.x + o.Half.x && Math.Abs(c.y - oc.y) <= Half.y + o.Half.y;
		}
	}

	/// <summary>A unit box around the transform, scaled with it (no scene sets a size or offset).</summary>
	public class BoxCollider2D : Collider2D { }

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		internal override float Radius { get { return radius * Math.Max(Scale.x, Scale.y); } }
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public bool isKinematic;
		/// <summary>ForceMode2D.Force over one fixed step of 0.02 s on a body of mass 1.</summary>
		public void AddForce(Vector2 force)
		{
			if (!isKinematic) velocity = new Vector2(velocity.x + force.x * 0.02f, velocity.y + force.y * 0.02f);
		}
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
	}

	public static class Physics2D
	{
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
		static List<Component> bodies = new List<Component>();

		internal static void Reset() { touching = new HashSet<(Collider2D, Collider2D)>(); bodies = new List<Component>(); }
		internal static void Added(Component c) { if (c is Collider2D || c is Rigidbody2D) bodies.Add(c); }

		static List<T> Live<T>() where T : Component
		{
			bodies.RemoveAll(c => c.destroyed);
			List<T> list = new List<T>();
			foreach (Component c in bodies)
				if (c is T t && c.gameObject.activeInHierarchy && !Engine.IsPrefab(c.gameObject)) list.Add(t);
			return list;
		}

		/// <summary>The camera's ray meets the topmost live collider under the origin point (nearest z, then newest).</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			Collider2D best = null;
			foreach (Collider2D c in Live<Collider2D>())
			{
				if (!c.Live || !c.Contains(origin)) continue;
				if (best == null || c.transform.position.z < best.transform.position.z
					|| (c.transform.position.z == best.transform.position.z && c.gameObject.serial > best.gameObject.serial)) best = c;
			}
			return new RaycastHit2D { collider = best };
		}

		internal static void Step(float dt)
		{
			foreach (Rigidbody2D body in Live<Rigidbody2D>())
				if (body.velocity.x != 0f || body.velocity.y != 0f)
					body.transform.position = body.transform.position + (Vector3)body.velocity * dt;
			List<Collider2D> colliders = Live<Collider2D>().Where(c => c.Live).ToList();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider2D a = colliders[i], b = colliders[j];
					if (a.gameObject == b.gameObject || !a.Overlaps(b)) continue;
					if (a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null) continue;
					now.Add((a, b));
					if (touching.Contains((a, b))) continue;
					Engine.Trigger(a.gameObject, "OnTriggerEnter2D", b);
					if (b.Live && a.Live) Engine.Trigger(b.gameObject, "OnTriggerEnter2D", a);
				}
			touching = now;
		}
	}
}
