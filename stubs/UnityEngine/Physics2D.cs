// Stand-in for the Unity engine's 2D physics: bodies move by their velocity (and gravity), and
// overlapping Box/Circle colliders send the trigger and collision messages to both objects' scripts.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity { get; set; }
		public bool isKinematic { get; set; }
		public float gravityScale { get; set; } = 1f;
		public bool simulated { get; set; } = true;
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger { get; set; }
		public Vector2 offset { get; set; }
		public Rigidbody2D attachedRigidbody { get { return this.gameObject.GetComponentInParent<Rigidbody2D>(); } }
		internal Vector2 Center
		{
			get
			{
				Vector3 s = this.transform.lossyScale;
				return (Vector2)this.transform.position + new Vector2(this.offset.x * s.x, this.offset.y * s.y);
			}
		}
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius { get; set; } = 0.5f;
		internal float WorldRadius { get { Vector3 s = this.transform.lossyScale; return this.radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Abs(s.y)); } }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size { get; set; } = new Vector2(1f, 1f);
		internal Vector2 WorldHalf { get { Vector3 s = this.transform.lossyScale; return new Vector2(Mathf.Abs(this.size.x * s.x) / 2f, Mathf.Abs(this.size.y * s.y) / 2f); } }
	}

	public class Collision2D
	{
		internal Collision2D(Collider2D other) { this.collider = other; }
		public Collider2D collider { get; }
		public GameObject gameObject { get { return this.collider.gameObject; } }
		public Transform transform { get { return this.collider.transform; } }
	}

	/// <summary>The 3D collider type, named by one message signature only; nothing sends it.</summary>
	public class Collider : Behaviour { }

	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2(0f, -9.81f);
		private static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
		private const float MaxStep = 0.1f;

		internal static void Reset() { touching = new HashSet<(Collider2D, Collider2D)>(); }
		internal static void Forget(Collider2D c) { touching.RemoveWhere(p => p.Item1 == c || p.Item2 == c); }

		private static bool Live(Collider2D c) { return c != null && c.enabled && c.gameObject.activeInHierarchy; }

		internal static void Simulate(float dt)
		{
			List<Rigidbody2D> bodies = Engine.SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Rigidbody2D>()).Where(b => b.simulated).ToList();
			float fastest = 0f;
			foreach (Rigidbody2D b in bodies)
			{
				if (!b.isKinematic) b.velocity += gravity * b.gravityScale * dt;
				fastest = Mathf.Max(fastest, b.velocity.magnitude * dt);
			}
			int steps = Mathf.Clamp(Mathf.CeilToInt(fastest / MaxStep), 1, 20);
			List<Collider2D> all = Engine.SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Collider2D>()).ToList();
			// Bodies move straight by their velocity in each sub-step, and colliders only raise
			// messages, so solid colliders pass through one another here, unlike Unity, whose
			// solver stops and separates them.
			for (int i = 0; i < steps; i++)
			{
				foreach (Rigidbody2D b in bodies)
					if (b != null && b.velocity.sqrMagnitude > 0f) b.transform.position += (Vector3)(b.velocity * (dt / steps));
				Contacts(all);
			}
		}

		/// <summary>Contacts between a simulated body's colliders and any other collider.</summary>
		private static void Contacts(List<Collider2D> colliders)
		{
			List<Collider2D> all = colliders.Where(Live).ToList();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			List<Collider2D> moving = all.Where(c => c.attachedRigidbody != null && c.attachedRigidbody.simulated).ToList();
			foreach (Collider2D a in moving)
			{
				foreach (Collider2D b in all)
				{
					if (!Live(a)) break;
					if (a == b || a.gameObject == b.gameObject) continue;
					if (b.attachedRigidbody != null && a.attachedRigidbody == b.attachedRigidbody) continue;
					var key = a.GetInstanceID() < b.GetInstanceID() ? (a, b) : (b, a);
					if (now.Contains(key) || !Overlap(a, b)) continue;
					if (!a.isTrigger && !b.isTrigger && a.attachedRigidbody.isKinematic && (b.attachedRigidbody == null || b.attachedRigidbody.isKinematic)) continue;
					now.Add(key);
				}
			}
			foreach (var pair in now.ToList())
			{
				bool trigger = pair.Item1.isTrigger || pair.Item2.isTrigger;
				string message = touching.Contains(pair) ? "Stay2D" : "Enter2D";
				Send(pair.Item1, pair.Item2, trigger, message);
			}
			foreach (var pair in touching.Where(p => !now.Contains(p)).ToList())
			{
				bool trigger = pair.Item1.isTrigger || pair.Item2.isTrigger;
				Send(pair.Item1, pair.Item2, trigger, "Exit2D");
			}
			touching = now;
		}

		private static void Send(Collider2D a, Collider2D b, bool trigger, string message)
		{
			// Physics messages reach disabled scripts too, as in Unity.
			if (a == null || b == null) return;
			foreach (MonoBehaviour m in a.gameObject.GetComponents<MonoBehaviour>())
				if (b != null) Engine.Call(m, (trigger ? "OnTrigger" : "OnCollision") + message, trigger ? (object)b : new Collision2D(b));
			foreach (MonoBehaviour m in b.gameObject.GetComponents<MonoBehaviour>())
				if (a != null) Engine.Call(m, (trigger ? "OnTrigger" : "OnCollision") + message, trigger ? (object)a : new Collision2D(a));
		}

		internal static bool Overlap(Collider2D a, Collider2D b)
		{
			if (b is CircleCollider2D cb) return Overlaps(a, b.Center, cb.WorldRadius);
			if (a is CircleCollider2D ca) return Overlaps(b, a.Center, ca.WorldRadius);
			if (a is BoxCollider2D ba && b is BoxCollider2D bb)
			{
				Vector2 d = a.Center - b.Center;
				return Mathf.Abs(d.x) < ba.WorldHalf.x + bb.WorldHalf.x && Mathf.Abs(d.y) < ba.WorldHalf.y + bb.WorldHalf.y;
			}
			return false;
		}

		internal static bool Overlaps(Collider2D c, Vector2 point, float radius)
		{
			if (c is CircleCollider2D circle) return Vector2.Distance(c.Center, point) < circle.WorldRadius + radius;
			if (c is BoxCollider2D box)
			{
				Vector2 h = box.WorldHalf, d = point - c.Center;
				Vector2 nearest = new Vector2(Mathf.Clamp(d.x, -h.x, h.x), Mathf.Clamp(d.y, -h.y, h.y));
				return (d - nearest).magnitude < radius || (radius == 0f && Mathf.Abs(d.x) <= h.x && Mathf.Abs(d.y) <= h.y);
			}
			return false;
		}

		public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask)
		{
			return Engine.SceneObjects().Where(g => g.activeInHierarchy && (layerMask & (1 << g.layer)) != 0)
				.SelectMany(g => g.GetComponents<Collider2D>()).Where(c => Live(c) && Overlaps(c, point, radius)).ToArray();
		}
	}
}
