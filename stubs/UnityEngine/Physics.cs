// Stand-in for Unity's 2D physics (not Unity, not an engine): falling bodies, boxes that send
// trigger and collision messages, resting on bodiless ground, and line casts. No rotation, no joints.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public float mass = 1;
		public Vector2 velocity;
		public bool fixedAngle;
		internal Vector2 force;

		public void AddForce(Vector2 f)
		{
			force.x += f.x;
			force.y += f.y;
		}

		public void AddTorque(float torque) { }
	}

	/// <summary>A box of a size around its transform.</summary>
	public class Collider2D : Component
	{
		public Vector2 size = new Vector2(1, 1);
		public bool isTrigger;
	}

	/// <summary>Its fields are held, not simulated.</summary>
	public class HingeJoint2D : Component
	{
		public bool collideConnected, useLimits;
		public Rigidbody2D connectedBody;
		public Vector2 anchor, connectedAnchor;
	}

	public struct RaycastHit2D
	{
		public Vector2 point;
		internal bool hit;

		public static implicit operator bool(RaycastHit2D h) { return h.hit; }
	}

	public class Collision2D
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
	}

	public struct LayerMask
	{
		/// <summary>The project's layers from 8 on; -1 for any other name.</summary>
		public static int NameToLayer(string layerName)
		{
			int i = System.Array.IndexOf(new[] { "Ground2D", "Bath", "rgbhnbcdol2d" }, layerName);
			return i < 0 ? -1 : 8 + i;
		}
	}

	public static class Physics2D
	{
		const float Gravity = -9.81f, Touching = 0.001f;
		// The object pairs in contact now, true where a trigger takes part, with the two boxes that touch.
		static Dictionary<(GameObject, GameObject, bool), (Collider2D, Collider2D)> contacts = new Dictionary<(GameObject, GameObject, bool), (Collider2D, Collider2D)>();

		/// <summary>The first collider on a layer in the mask that the segment crosses.</summary>
		public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask)
		{
			var best = new RaycastHit2D();
			float first = 2;
			foreach (Collider2D box in Colliders().Where(c => (layerMask & 1 << c.gameObject.layer) != 0))
			{
				Vector3 p = box.transform.position;
				float enter = 0, leave = 1;
				if (Slab(start.x, end.x, p.x, box.size.x / 2, ref enter, ref leave) && Slab(start.y, end.y, p.y, box.size.y / 2, ref enter, ref leave) && enter < first)
				{
					first = enter;
					best = new RaycastHit2D { point = new Vector2(start.x + (end.x - start.x) * enter, start.y + (end.y - start.y) * enter), hit = true };
				}
			}
			return best;
		}

		static bool Slab(float from, float to, float centre, float half, ref float enter, ref float leave)
		{
			float d = to - from;
			if (d == 0)
				return Math.Abs(from - centre) <= half;
			float a = (centre - half - from) / d, b = (centre + half - from) / d;
			enter = Math.Max(enter, Math.Min(a, b));
			leave = Math.Min(leave, Math.Max(a, b));
			return enter <= leave;
		}

		static List<Collider2D> Colliders()
		{
			return Engine.objects.SelectMany(g => g.components.OfType<Collider2D>()).ToList();
		}

		/// <summary>
		/// Moves the bodies without a parent, rests them on solid boxes without a body, then sends the
		/// messages of the object pairs whose boxes began or stopped to overlap.
		/// </summary>
		internal static void Step()
		{
			float dt = Time.fixedDeltaTime;
			List<Collider2D> boxes = Colliders();
			foreach (Rigidbody2D body in Engine.objects.SelectMany(g => g.components.OfType<Rigidbody2D>()).ToList())
			{
				Vector2 force = body.force;
				body.force = Vector2.zero;
				if (body.transform.parent != null)
					continue;
				if (body.mass > 0)
				{
					body.velocity.x += force.x / body.mass * dt;
					body.velocity.y += force.y / body.mass * dt;
				}
				body.velocity.y += Gravity * dt;
				body.transform.Translate(new Vector3(body.velocity.x * dt, body.velocity.y * dt, 0));
				foreach (Collider2D mine in body.GetComponents<Collider2D>().Where(c => !c.isTrigger))
					foreach (Collider2D ground in boxes.Where(c => !c.isTrigger && c.rigidbody2D == null))
						PushOut(body, mine, ground);
			}

			var now = new Dictionary<(GameObject, GameObject, bool), (Collider2D, Collider2D)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
				{
					GameObject a = boxes[i].gameObject, b = boxes[j].gameObject;
					if (a != b && (Moves(a) || Moves(b)) && Overlap(boxes[i], boxes[j], Touching))
						now.TryAdd((a, b, boxes[i].isTrigger || boxes[j].isTrigger), (boxes[i], boxes[j]));
				}
			var before = contacts;
			contacts = now;
			foreach (var pair in now.Where(p => !before.ContainsKey(p.Key)))
			{
				if (pair.Key.Item3)
				{
					SendAll(pair.Value.Item1, "OnTriggerEnter2D", pair.Value.Item2);
					SendAll(pair.Value.Item2, "OnTriggerEnter2D", pair.Value.Item1);
				}
				else
				{
					SendAll(pair.Value.Item1, "OnCollisionEnter2D", new Collision2D { gameObject = pair.Value.Item2.gameObject });
					SendAll(pair.Value.Item2, "OnCollisionEnter2D", new Collision2D { gameObject = pair.Value.Item1.gameObject });
				}
			}
			foreach (var pair in before.Where(p => p.Key.Item3 && !now.ContainsKey(p.Key) && !p.Key.Item1.destroyed && !p.Key.Item2.destroyed))
			{
				SendAll(pair.Value.Item1, "OnTriggerExit2D", pair.Value.Item2);
				SendAll(pair.Value.Item2, "OnTriggerExit2D", pair.Value.Item1);
			}
		}

		/// <summary>A body on it, or carried by a parent.</summary>
		static bool Moves(GameObject g)
		{
			return g.rigidbody2D != null || g.transform.parent != null;
		}

		static bool Overlap(Collider2D a, Collider2D b, float margin)
		{
			Vector3 d = a.transform.position - b.transform.position;
			return Math.Abs(d.x) < (a.size.x + b.size.x) / 2 + margin && Math.Abs(d.y) < (a.size.y + b.size.y) / 2 + margin;
		}

		/// <summary>Pushes the body out the short way and takes away its speed into the box.</summary>
		static void PushOut(Rigidbody2D body, Collider2D mine, Collider2D box)
		{
			if (!Overlap(mine, box, 0))
				return;
			Vector3 d = mine.transform.position - box.transform.position;
			float x = (mine.size.x + box.size.x) / 2 - Math.Abs(d.x), y = (mine.size.y + box.size.y) / 2 - Math.Abs(d.y);
			float side = x < y ? Math.Sign(d.x) : Math.Sign(d.y);
			if (side == 0)
				side = 1;
			if (x < y)
			{
				body.transform.Translate(new Vector3(side * x, 0, 0));
				if (body.velocity.x * side < 0)
					body.velocity.x = 0;
			}
			else
			{
				body.transform.Translate(new Vector3(0, side * y, 0));
				if (body.velocity.y * side < 0)
					body.velocity.y = 0;
			}
		}

		/// <summary>To every script on the collider's object, enabled or not.</summary>
		static void SendAll(Collider2D to, string message, object arg)
		{
			foreach (MonoBehaviour script in to.GetComponents<MonoBehaviour>())
				Engine.Send(script, message, arg);
		}
	}
}
