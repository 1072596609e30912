// Stand-in for Unity's 2D physics: bodies keep their state and move by their velocity each fixed
// step; there is no gravity and no collision response. Enabled circle and axis-aligned box colliders
// that overlap are reported to the scripts on both objects as trigger or collision messages.
using System;
using System.Collections.Generic;
using UnityEngine.Host;

namespace UnityEngine
{
	public enum ForceMode2D { Force, Impulse }

	public class PhysicsMaterial2D : Object
	{
		public float friction { get; set; } = 0.4f;

		public float bounciness { get; set; }
	}

	public class Rigidbody2D : Component
	{
		private Vector2 vel;
		internal bool asleep;
		internal Vector2? moveTo;

		public Vector2 velocity
		{
			get { return vel; }
			set { vel = value; if (value.sqrMagnitude > 0) asleep = false; }
		}

		public float angularVelocity { get; set; }

		public float mass { get; set; } = 1f;

		public float drag { get; set; }

		public float angularDrag { get; set; } = 0.05f;

		public float gravityScale { get; set; } = 1f;

		public bool isKinematic { get; set; }

		public Vector2 position { get { return transform.position; } }

		public void AddForce(Vector2 force) { AddForce(force, ForceMode2D.Force); }

		public void AddForce(Vector2 force, ForceMode2D mode)
		{
			if (isKinematic) return;
			asleep = false;
			vel += force / mass * (mode == ForceMode2D.Impulse ? 1f : Time.fixedDeltaTime);
		}

		/// <summary>
		/// The position argument is ignored, so this only changes velocity. In Unity, a force
		/// applied away from the centre of mass also adds torque.
		/// </summary>
		public void AddForceAtPosition(Vector2 force, Vector2 position) { AddForce(force, ForceMode2D.Force); }

		public void AddTorque(float torque, ForceMode2D mode)
		{
			if (isKinematic) return;
			asleep = false;
			angularVelocity += torque / (mass * 0.5f) * Mathf.Rad2Deg * (mode == ForceMode2D.Impulse ? 1f : Time.fixedDeltaTime);
		}

		public void MovePosition(Vector2 position) { moveTo = position; asleep = false; }

		public void Sleep() { asleep = true; vel = Vector2.zero; angularVelocity = 0; }

		public void WakeUp() { asleep = false; }

		public bool IsSleeping() { return asleep; }
	}

	public abstract class Collider2D : Behaviour
	{
		public bool isTrigger { get; set; }

		public float density { get; set; } = 1f;

		public PhysicsMaterial2D sharedMaterial { get; set; }

		internal Rigidbody2D Body
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					var rb = t.GetComponent<Rigidbody2D>();
					if (rb != null) return rb;
				}
				return null;
			}
		}

		internal Vector2 Center { get { return transform.position; } }

		/// <summary>The point of this shape nearest to p.</summary>
		internal abstract Vector2 Nearest(Vector2 p);

		internal bool Contains(Vector2 p) { return (Nearest(p) - p).sqrMagnitude < 1e-8f; }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size { get; set; } = new Vector2(1, 1);

		internal Vector2 Half
		{
			get { Vector3 s = transform.lossyScale; return new Vector2(Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2); }
		}

		internal override Vector2 Nearest(Vector2 p)
		{
			Vector2 c = Center, h = Half;
			return new Vector2(Mathf.Clamp(p.x, c.x - h.x, c.x + h.x), Mathf.Clamp(p.y, c.y - h.y, c.y + h.y));
		}
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius { get; set; } = 0.5f;

		internal float WorldRadius
		{
			get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y)); }
		}

		internal override Vector2 Nearest(Vector2 p)
		{
			Vector2 d = p - Center;
			float r = WorldRadius;
			return d.sqrMagnitude <= r * r ? p : Center + d.normalized * r;
		}
	}

	public class Joint2D : Behaviour { }

	public class AnchoredJoint2D : Joint2D { }

	public class FixedJoint2D : AnchoredJoint2D { }

	public struct ContactPoint2D
	{
		public Vector2 point { get; internal set; }
	}

	public class Collision2D
	{
		public GameObject gameObject { get; internal set; }

		public Vector2 relativeVelocity { get; internal set; }

		public ContactPoint2D[] contacts { get; internal set; }
	}

	public static class Physics2D
	{
		/// <summary>The enabled colliders of active objects that contain the point.</summary>
		public static Collider2D[] OverlapPointAll(Vector2 point)
		{
			return Engine.colliders.FindAll(c => !c.destroyed && c.enabled && c.gameObject.activeInHierarchy && c.Contains(point)).ToArray();
		}
	}

	internal static class Physics2DWorld
	{
		private static Dictionary<(Collider2D, Collider2D), bool> touching = new Dictionary<(Collider2D, Collider2D), bool>();

		internal static void Reset() { touching.Clear(); }

		internal static void Step(float dt)
		{
			foreach (Rigidbody2D rb in Engine.bodies.ToArray())
			{
				if (rb.destroyed || !rb.gameObject.activeInHierarchy) continue;
				if (rb.moveTo.HasValue)
				{
					Vector2 p = rb.moveTo.Value;
					rb.moveTo = null;
					rb.transform.position = new Vector3(p.x, p.y, rb.transform.position.z);
					continue;
				}
				if (rb.asleep) continue;
				if (!rb.isKinematic)
				{
					rb.velocity = rb.velocity * (1f / (1f + rb.drag * dt));
					rb.angularVelocity *= 1f / (1f + rb.angularDrag * dt);
				}
				Vector2 v = rb.velocity;
				if (v.sqrMagnitude > 0) rb.transform.position += new Vector3(v.x * dt, v.y * dt, 0);
				if (rb.angularVelocity != 0) rb.transform.rotation = rb.transform.rotation * Quaternion.AngleAxis(rb.angularVelocity * dt, Vector3.forward);
			}
			Report();
		}

		private static bool Overlap(Collider2D a, Collider2D b)
		{
			if (a is CircleCollider2D ca && b is CircleCollider2D cb)
			{
				float r = ca.WorldRadius + cb.WorldRadius;
				return (a.Center - b.Center).sqrMagnitude <= r * r;
			}
			if (a is BoxCollider2D ba && b is BoxCollider2D bb)
			{
				Vector2 d = a.Center - b.Center, h1 = ba.Half, h2 = bb.Half;
				return Math.Abs(d.x) <= h1.x + h2.x && Math.Abs(d.y) <= h1.y + h2.y;
			}
			var circle = (CircleCollider2D)(a is CircleCollider2D ? a : b);
			Collider2D box = a is CircleCollider2D ? b : a;
			float rr = circle.WorldRadius;
			return (box.Nearest(circle.Center) - circle.Center).sqrMagnitude <= rr * rr;
		}

		private static void Report()
		{
			var live = Engine.colliders.FindAll(c => !c.destroyed && c.enabled && c.gameObject.activeInHierarchy);
			var now = new Dictionary<(Collider2D, Collider2D), bool>();
			for (int i = 0; i < live.Count; i++)
			{
				for (int j = i + 1; j < live.Count; j++)
				{
					Collider2D a = live[i], b = live[j];
					if (a.gameObject == b.gameObject) continue;
					Rigidbody2D ra = a.Body, rb = b.Body;
					if (ra == null && rb == null || ra == rb) continue;
					bool trigger = a.isTrigger || b.isTrigger;
					bool dynamic = (ra != null && !ra.isKinematic) || (rb != null && !rb.isKinematic);
					if (!trigger && !dynamic) continue;
					if (Overlap(a, b)) now[(a, b)] = trigger;
				}
			}
			foreach (var pair in now)
			{
				string stage = touching.ContainsKey(pair.Key) ? "Stay" : "Enter";
				Notify(pair.Key.Item1, pair.Key.Item2, pair.Value, stage);
			}
			foreach (var pair in touching)
			{
				if (now.ContainsKey(pair.Key)) continue;
				Collider2D a = pair.Key.Item1, b = pair.Key.Item2;
				if (!a.destroyed && !b.destroyed) Notify(a, b, pair.Value, "Exit");
			}
			touching = now;
		}

		private static void Notify(Collider2D a, Collider2D b, bool trigger, string stage)
		{
			if (trigger)
			{
				Deliver(a, "OnTrigger" + stage + "2D", b);
				Deliver(b, "OnTrigger" + stage + "2D", a);
				return;
			}
			Deliver(a, "OnCollision" + stage + "2D", Collide(a, b));
			Deliver(b, "OnCollision" + stage + "2D", Collide(b, a));
		}

		private static Collision2D Collide(Collider2D self, Collider2D other)
		{
			Rigidbody2D rs = self.Body, ro = other.Body;
			Vector2 vs = rs == null ? Vector2.zero : rs.velocity, vo = ro == null ? Vector2.zero : ro.velocity;
			Vector2 point = (self.Nearest(other.Center) + other.Nearest(self.Center)) / 2f;
			return new Collision2D
			{
				gameObject = other.gameObject,
				relativeVelocity = vo - vs,
				contacts = new[] { new ContactPoint2D { point = point } },
			};
		}

		private static void Deliver(Collider2D target, string message, object arg)
		{
			// Messages go only to the collider's own object. Unity also sends them to the object
			// holding the attached Rigidbody2D when that is a parent.
			GameObject go = target.gameObject;
			if (go.destroyed) return;
			foreach (Component c in go.components.ToArray())
			{
				if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed) Engine.Send(mb, message, arg, true);
			}
		}
	}
}
