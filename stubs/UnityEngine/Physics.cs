// Stand-in for Unity's 2D physics (not Unity): bodies, boxes and joints hold their values; the
// physics step is not simulated yet.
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
		public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask)
		{
			return new RaycastHit2D();
		}

		internal static void Step() { }
	}
}
