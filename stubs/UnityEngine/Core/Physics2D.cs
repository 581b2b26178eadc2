// Stand-in for Unity's UnityEngine (engine runtime): 2D physics kept to what the field needs (bodies move by velocity and stop at solid colliders, trigger overlaps).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Rigidbody2D : Component
	{
		public Vector2 velocity { get; set; }

		// Linear drag (as set on the body in the scene); 0 lets forces add up without limit.
		public float drag { get; set; }

		public Vector2 position
		{
			get => transform.position;
			set => transform.position = new Vector3(value.x, value.y, transform.position.z);
		}

		// A continuous force over one fixed step (mass 1).
		public void AddForce(Vector2 force)
		{
			velocity += force * Time.fixedDeltaTime;
		}

		// Moves one axis at a time, so a body stopped by a solid collider on one axis slides along it on the other.
		internal void Step(float dt, Dictionary<Collider2D, Rigidbody2D> solids)
		{
			if (drag > 0f) velocity *= 1f / (1f + dt * drag);
			Vector2 v = velocity;
			if (v.x != 0f && !Move(new Vector2(v.x * dt, 0f), solids)) velocity = new Vector2(0f, velocity.y);
			if (v.y != 0f && !Move(new Vector2(0f, v.y * dt), solids)) velocity = new Vector2(velocity.x, 0f);
		}

		// A move that would bring one of the body's solid colliders into a solid collider it was not already in is not made.
		private bool Move(Vector2 d, Dictionary<Collider2D, Rigidbody2D> solids)
		{
			HashSet<Collider2D> before = Physics2D.Touching(this, solids);
			position = position + d;
			foreach (Collider2D c in Physics2D.Touching(this, solids))
			{
				if (!before.Contains(c))
				{
					position = position - d;
					return false;
				}
			}
			return true;
		}
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger { get; set; }
		public Vector2 offset { get; set; }

		internal Rigidbody2D attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.m_Parent)
				{
					foreach (Component c in t.m_GameObject.m_Components)
					{
						if (c is Rigidbody2D rb && !rb.m_Destroyed) return rb;
					}
				}
				return null;
			}
		}

		// Size of the shape in local units, before scale.
		internal virtual Vector2 LocalSize => new Vector2(1f, 1f);

		internal virtual Vector2 LocalCenter => offset;

		// Axis-aligned box in world space: position + offset, size * scale (rotation is ignored).
		public Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				Vector2 size = LocalSize;
				Vector2 c = LocalCenter;
				Vector3 center = transform.position + new Vector3(c.x * s.x, c.y * s.y, 0f);
				return new Bounds(center, new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), 0f));
			}
		}

		public bool OverlapPoint(Vector2 point)
		{
			Bounds b = bounds;
			Vector3 lo = b.min, hi = b.max;
			return point.x >= lo.x && point.x <= hi.x && point.y >= lo.y && point.y <= hi.y;
		}
	}

	public sealed class BoxCollider2D : Collider2D
	{
		public Vector2 size { get; set; } = new Vector2(1f, 1f);

		internal override Vector2 LocalSize => size;
	}

	// Overlaps are tested on the polygon's bounding box.
	public sealed class PolygonCollider2D : Collider2D
	{
		internal Vector2[] m_Points = { new Vector2(-0.5f, -0.5f), new Vector2(0.5f, -0.5f), new Vector2(0.5f, 0.5f), new Vector2(-0.5f, 0.5f) };

		private void Box(out Vector2 min, out Vector2 max)
		{
			min = max = Vector2.zero;
			if (m_Points == null || m_Points.Length == 0) return;
			min = max = m_Points[0];
			foreach (Vector2 p in m_Points)
			{
				min = new Vector2(Math.Min(min.x, p.x), Math.Min(min.y, p.y));
				max = new Vector2(Math.Max(max.x, p.x), Math.Max(max.y, p.y));
			}
		}

		internal override Vector2 LocalSize
		{
			get { Box(out Vector2 min, out Vector2 max); return max - min; }
		}

		internal override Vector2 LocalCenter
		{
			get { Box(out Vector2 min, out Vector2 max); return offset + (min + max) * 0.5f; }
		}
	}

	// The fixed step of the 2D world.
	internal static class Physics2D
	{
		private static readonly HashSet<(Collider2D, Collider2D)> s_Touching = new HashSet<(Collider2D, Collider2D)>();

		internal static void ResetState() => s_Touching.Clear();

		private static bool Overlaps(Collider2D a, Collider2D b)
		{
			Bounds x = a.bounds, y = b.bounds;
			Vector3 xl = x.min, xh = x.max, yl = y.min, yh = y.max;
			return xl.x <= yh.x && xh.x >= yl.x && xl.y <= yh.y && xh.y >= yl.y;
		}

		// The solid colliders of other bodies or of none that the body's own solid colliders overlap (touching edges do not).
		internal static HashSet<Collider2D> Touching(Rigidbody2D rb, Dictionary<Collider2D, Rigidbody2D> solids)
		{
			HashSet<Collider2D> found = new HashSet<Collider2D>();
			foreach (KeyValuePair<Collider2D, Rigidbody2D> a in solids)
			{
				if (!ReferenceEquals(a.Value, rb)) continue;
				Bounds x = a.Key.bounds;
				foreach (KeyValuePair<Collider2D, Rigidbody2D> b in solids)
				{
					if (ReferenceEquals(b.Value, rb)) continue;
					Bounds y = b.Key.bounds;
					if (x.min.x < y.max.x && x.max.x > y.min.x && x.min.y < y.max.y && x.max.y > y.min.y) found.Add(b.Key);
				}
			}
			return found;
		}

		// One fixed step: bodies move by their velocity, then trigger pairs (one side with a body) get Enter/Stay/Exit.
		internal static void Step(float dt)
		{
			List<Rigidbody2D> bodies = new List<Rigidbody2D>();
			List<Collider2D> cols = new List<Collider2D>();
			foreach (GameObject go in EngineCore.LiveObjects())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.m_Components)
				{
					if (c.m_Destroyed) continue;
					if (c is Rigidbody2D rb) bodies.Add(rb);
					else if (c is Collider2D col && col.enabled) cols.Add(col);
				}
			}
			if (bodies.Count == 0 && s_Touching.Count == 0) return;
			Dictionary<Collider2D, Rigidbody2D> body = new Dictionary<Collider2D, Rigidbody2D>();
			Dictionary<Collider2D, Rigidbody2D> solids = new Dictionary<Collider2D, Rigidbody2D>();
			foreach (Collider2D c in cols)
			{
				body[c] = c.attachedRigidbody;
				if (!c.isTrigger) solids[c] = body[c];
			}
			foreach (Rigidbody2D rb in bodies) rb.Step(dt, solids);

			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			// Only pairs with a body can touch, so each collider on a body is tested against the others (a map holds
			// thousands of still colliders).
			for (int i = 0; i < cols.Count; i++)
			{
				Collider2D a = cols[i];
				if (body[a] == null) continue;
				for (int j = 0; j < cols.Count; j++)
				{
					Collider2D b = cols[j];
					if (j == i || (j < i && body[b] != null)) continue;
					if (!a.isTrigger && !b.isTrigger) continue;
					Rigidbody2D ra = body[a], rb = body[b];
					if (ra == null && rb == null) continue;
					if (ra != null && ReferenceEquals(ra, rb)) continue;
					if (!Overlaps(a, b)) continue;
					now.Add(a.InstanceId < b.InstanceId ? (a, b) : (b, a));
				}
			}
			foreach ((Collider2D a, Collider2D b) in now)
			{
				Notify(a, b, s_Touching.Contains((a, b)) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
			}
			foreach ((Collider2D a, Collider2D b) in new List<(Collider2D, Collider2D)>(s_Touching))
			{
				if (!now.Contains((a, b))) Notify(a, b, "OnTriggerExit2D");
			}
			s_Touching.Clear();
			foreach ((Collider2D, Collider2D) p in now) s_Touching.Add(p);
		}

		private static void Notify(Collider2D a, Collider2D b, string message)
		{
			if (!a.m_Destroyed && !b.m_Destroyed) Messages.Send(a.m_GameObject, message, b);
			if (!a.m_Destroyed && !b.m_Destroyed) Messages.Send(b.m_GameObject, message, a);
		}
	}
}
