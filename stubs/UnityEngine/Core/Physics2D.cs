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
		internal void Step(float dt, List<Collider2D> own, List<Bounds> others)
		{
			if (drag > 0f) velocity *= 1f / (1f + dt * drag);
			Vector2 v = velocity;
			if (v.x != 0f && !Move(new Vector2(v.x * dt, 0f), own, others)) velocity = new Vector2(0f, velocity.y);
			if (v.y != 0f && !Move(new Vector2(0f, v.y * dt), own, others)) velocity = new Vector2(velocity.x, 0f);
		}

		// A move that would bring one of the body's solid colliders into a solid collider it was not already in is not made.
		private bool Move(Vector2 d, List<Collider2D> own, List<Bounds> others)
		{
			foreach (Collider2D c in own)
			{
				Bounds now = c.bounds, moved = new Bounds(now.center + new Vector3(d.x, d.y, 0f), now.size);
				foreach (Bounds o in others)
				{
					if (Physics2D.Inside(moved, o) && !Physics2D.Inside(now, o)) return false;
				}
			}
			position = position + d;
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

		// The box as last worked out, kept while neither the shape nor a transform on the way up changes.
		[NonSerialized]
		private int m_BoundsAt = -1;
		[NonSerialized]
		private Vector2 m_BoundsSize, m_BoundsCenter;
		[NonSerialized]
		private Bounds m_Bounds;

		// Axis-aligned box in world space: position + offset, size * scale (rotation is ignored).
		public Bounds bounds
		{
			get
			{
				Vector2 size = LocalSize;
				Vector2 c = LocalCenter;
				if (m_BoundsAt >= 0 && size == m_BoundsSize && c == m_BoundsCenter && !transform.ChangedSince(m_BoundsAt)) return m_Bounds;
				Vector3 s = transform.lossyScale;
				Vector3 center = transform.position + new Vector3(c.x * s.x, c.y * s.y, 0f);
				m_Bounds = new Bounds(center, new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), 0f));
				m_BoundsAt = Transform.s_Changes;
				m_BoundsSize = size;
				m_BoundsCenter = c;
				return m_Bounds;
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

		// Whether two boxes overlap (touching edges do not).
		internal static bool Inside(Bounds x, Bounds y)
		{
			return x.min.x < y.max.x && x.max.x > y.min.x && x.min.y < y.max.y && x.max.y > y.min.y;
		}

		// One fixed step: bodies move by their velocity, then trigger pairs (one side with a body) get Enter/Stay/Exit.
		internal static void Step(float dt)
		{
			// The active objects in hierarchy order, each collider with its body (its own or its nearest parent's).
			List<Rigidbody2D> bodies = new List<Rigidbody2D>();
			List<Collider2D> cols = new List<Collider2D>();
			List<Rigidbody2D> attached = new List<Rigidbody2D>();
			Stack<(Transform, Rigidbody2D)> open = new Stack<(Transform, Rigidbody2D)>();
			foreach (SceneManagement.SceneData sd in EngineCore.AllScenes())
			{
				for (int i = sd.Roots.Count - 1; i >= 0; i--) open.Push((sd.Roots[i].m_Transform, null));
			}
			while (open.Count > 0)
			{
				(Transform t, Rigidbody2D above) = open.Pop();
				GameObject go = t.m_GameObject;
				if (go.m_Destroyed || !go.m_ActiveSelf) continue;
				Rigidbody2D here = above;
				foreach (Component c in go.m_Components)
				{
					if (c is Rigidbody2D rb && !rb.m_Destroyed)
					{
						bodies.Add(rb);
						here = here == above ? rb : here;
					}
				}
				foreach (Component c in go.m_Components)
				{
					if (!c.m_Destroyed && c is Collider2D col && col.enabled)
					{
						cols.Add(col);
						attached.Add(here);
					}
				}
				for (int i = t.m_Children.Count - 1; i >= 0; i--) open.Push((t.m_Children[i], here));
			}
			if (bodies.Count == 0 && s_Touching.Count == 0) return;
			// Each collider's box, once a step (a map holds thousands of still colliders).
			Rigidbody2D[] body = attached.ToArray();
			Bounds[] box = new Bounds[cols.Count];
			for (int i = 0; i < cols.Count; i++) box[i] = cols[i].bounds;
			// Each body stops at the solid colliders of other bodies and of none.
			foreach (Rigidbody2D rb in bodies)
			{
				List<Collider2D> own = new List<Collider2D>();
				List<Bounds> others = new List<Bounds>();
				for (int i = 0; i < cols.Count; i++)
				{
					if (cols[i].isTrigger) continue;
					if (ReferenceEquals(body[i], rb)) own.Add(cols[i]);
					else others.Add(box[i]);
				}
				rb.Step(dt, own, others);
			}
			for (int i = 0; i < cols.Count; i++)
			{
				if (body[i] != null) box[i] = cols[i].bounds;
			}

			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			// Only pairs with a body can touch, so each collider on a body is tested against the others.
			for (int i = 0; i < cols.Count; i++)
			{
				Collider2D a = cols[i];
				if (body[i] == null) continue;
				for (int j = 0; j < cols.Count; j++)
				{
					Collider2D b = cols[j];
					if (j == i || (j < i && body[j] != null)) continue;
					if (!a.isTrigger && !b.isTrigger) continue;
					if (ReferenceEquals(body[i], body[j])) continue;
					Bounds x = box[i], y = box[j];
					if (x.min.x > y.max.x || x.max.x < y.min.x || x.min.y > y.max.y || x.max.y < y.min.y) continue;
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
