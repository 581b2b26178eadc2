// Stand-in for Unity's UnityEngine (engine runtime): 2D physics kept to what the field needs (bodies move by velocity, trigger overlaps).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode2D
	{
		Force = 0,
		Impulse = 1
	}

	public enum RigidbodyType2D
	{
		Dynamic = 0,
		Kinematic = 1,
		Static = 2
	}

	public sealed class Rigidbody2D : Component
	{
		private Vector2? m_MoveTo;

		public Vector2 velocity { get; set; }
		public float angularVelocity { get; set; }
		public float mass { get; set; } = 1f;
		public float drag { get; set; }
		public float angularDrag { get; set; } = 0.05f;
		public float gravityScale { get; set; } = 1f;
		public bool simulated { get; set; } = true;
		public bool freezeRotation { get; set; }
		public RigidbodyType2D bodyType { get; set; }

		public bool isKinematic
		{
			get => bodyType == RigidbodyType2D.Kinematic;
			set => bodyType = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic;
		}

		public Vector2 position
		{
			get => transform.position;
			set => transform.position = new Vector3(value.x, value.y, transform.position.z);
		}

		public float rotation
		{
			get => transform.eulerAngles.z;
			set => transform.rotation = Quaternion.Euler(0f, 0f, value);
		}

		public void AddForce(Vector2 force) => AddForce(force, ForceMode2D.Force);

		public void AddForce(Vector2 force, ForceMode2D mode)
		{
			if (bodyType != RigidbodyType2D.Dynamic) return;
			float m = mass > 0f ? mass : 1f;
			velocity += mode == ForceMode2D.Impulse ? force / m : force / m * Time.fixedDeltaTime;
		}

		public void MovePosition(Vector2 p) => m_MoveTo = p;

		public void Sleep()
		{
		}

		public void WakeUp()
		{
		}

		internal void Step(float dt)
		{
			if (!simulated || bodyType == RigidbodyType2D.Static) return;
			if (m_MoveTo.HasValue)
			{
				position = m_MoveTo.Value;
				m_MoveTo = null;
				return;
			}
			if (bodyType == RigidbodyType2D.Dynamic && drag > 0f) velocity *= 1f / (1f + dt * drag);
			Vector2 v = velocity;
			if (v.x != 0f || v.y != 0f) position = position + v * dt;
		}
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger { get; set; }
		public Vector2 offset { get; set; }
		public bool usedByEffector { get; set; }

		public Rigidbody2D attachedRigidbody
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
		internal virtual Vector2 LocalSize => Vector2.one;

		internal virtual Vector2 LocalCenter => offset;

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

		public bool IsTouching(Collider2D collider) => Physics2D.Overlaps(this, collider);
	}

	public sealed class BoxCollider2D : Collider2D
	{
		public Vector2 size { get; set; } = Vector2.one;
		public float edgeRadius { get; set; }
		public bool autoTiling { get; set; }

		internal override Vector2 LocalSize => size;
	}

	public sealed class CircleCollider2D : Collider2D
	{
		public float radius { get; set; } = 0.5f;

		internal override Vector2 LocalSize => new Vector2(radius * 2f, radius * 2f);
	}

	// Overlaps are tested on the polygon's bounding box.
	public sealed class PolygonCollider2D : Collider2D
	{
		public Vector2[] points { get; set; } = { new Vector2(-0.5f, -0.5f), new Vector2(0.5f, -0.5f), new Vector2(0.5f, 0.5f), new Vector2(-0.5f, 0.5f) };
		public int pathCount => 1;

		public Vector2[] GetPath(int index) => points;

		public void SetPath(int index, Vector2[] path) => points = path;

		private void Box(out Vector2 min, out Vector2 max)
		{
			min = max = Vector2.zero;
			if (points == null || points.Length == 0) return;
			min = max = points[0];
			foreach (Vector2 p in points)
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

	public static class Physics2D
	{
		private static readonly HashSet<(Collider2D, Collider2D)> s_Touching = new HashSet<(Collider2D, Collider2D)>();

		public static Vector2 gravity { get; set; } = new Vector2(0f, -9.81f);
		public static bool queriesHitTriggers { get; set; } = true;

		internal static void ResetState() => s_Touching.Clear();

		private static List<Collider2D> LiveColliders()
		{
			List<Collider2D> list = new List<Collider2D>();
			foreach (GameObject go in EngineCore.LiveObjects())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.m_Components)
				{
					if (c is Collider2D col && !col.m_Destroyed && col.enabled) list.Add(col);
				}
			}
			return list;
		}

		internal static bool Overlaps(Collider2D a, Collider2D b)
		{
			Bounds x = a.bounds, y = b.bounds;
			Vector3 xl = x.min, xh = x.max, yl = y.min, yh = y.max;
			return xl.x <= yh.x && xh.x >= yl.x && xl.y <= yh.y && xh.y >= yl.y;
		}

		// One fixed step: bodies move by their velocity, then trigger pairs get Enter/Stay/Exit.
		internal static void Step(float dt)
		{
			List<Rigidbody2D> bodies = new List<Rigidbody2D>();
			foreach (GameObject go in EngineCore.LiveObjects())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.m_Components)
				{
					if (c is Rigidbody2D rb && !rb.m_Destroyed) bodies.Add(rb);
				}
			}
			foreach (Rigidbody2D rb in bodies) rb.Step(dt);
			if (bodies.Count == 0 && s_Touching.Count == 0) return;

			List<Collider2D> cols = LiveColliders();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			Dictionary<Collider2D, Rigidbody2D> body = new Dictionary<Collider2D, Rigidbody2D>();
			foreach (Collider2D c in cols) body[c] = c.attachedRigidbody;
			for (int i = 0; i < cols.Count; i++)
			{
				Collider2D a = cols[i];
				for (int j = i + 1; j < cols.Count; j++)
				{
					Collider2D b = cols[j];
					if (!a.isTrigger && !b.isTrigger) continue;
					Rigidbody2D ra = body[a], rb = body[b];
					if (ra == null && rb == null) continue;
					if (ra != null && ReferenceEquals(ra, rb)) continue;
					if (!Overlaps(a, b)) continue;
					now.Add(a.GetInstanceID() < b.GetInstanceID() ? (a, b) : (b, a));
				}
			}
			foreach ((Collider2D a, Collider2D b) in now)
			{
				string msg = s_Touching.Contains((a, b)) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
				Notify(a, b, msg);
			}
			foreach ((Collider2D a, Collider2D b) in new List<(Collider2D, Collider2D)>(s_Touching))
			{
				if (!now.Contains((a, b)) && !a.m_Destroyed && !b.m_Destroyed) Notify(a, b, "OnTriggerExit2D");
			}
			s_Touching.Clear();
			foreach ((Collider2D, Collider2D) p in now) s_Touching.Add(p);
		}

		private static void Notify(Collider2D a, Collider2D b, string message)
		{
			if (!a.m_Destroyed && !b.m_Destroyed) Messages.Send(a.m_GameObject, message, b);
			if (!a.m_Destroyed && !b.m_Destroyed) Messages.Send(b.m_GameObject, message, a);
		}

		public static Collider2D OverlapPoint(Vector2 point)
		{
			foreach (Collider2D c in LiveColliders())
			{
				if ((queriesHitTriggers || !c.isTrigger) && c.OverlapPoint(point)) return c;
			}
			return null;
		}

		public static Collider2D[] OverlapPointAll(Vector2 point)
		{
			List<Collider2D> list = new List<Collider2D>();
			foreach (Collider2D c in LiveColliders())
			{
				if ((queriesHitTriggers || !c.isTrigger) && c.OverlapPoint(point)) list.Add(c);
			}
			return list.ToArray();
		}
	}
}
