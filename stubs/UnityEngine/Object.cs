// Stand-in for Unity 4's object model (not Unity): objects, components and behaviours, as far as
// the game's scripts call them.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be copied here, and the cast throws for anything else; Unity
			// also accepts a component, copies its object and returns the copied component.
			GameObject copy = Engine.Copy((GameObject)original);
			copy.transform.position = position;
			foreach (Component c in copy.GetComponentsInChildren<Component>())
				Engine.Wake(c);
			return copy;
		}

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0);
		}

		public static void Destroy(Object obj, float t)
		{
			if (obj != null)
				Engine.destroys.Add((obj, Engine.Now + t));
		}

		internal Object Clone()
		{
			return (Object)MemberwiseClone();
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public readonly Transform transform = new Transform();
		internal readonly List<Component> components = new List<Component>();
		internal readonly bool live;
		internal bool destroyed;

		/// <summary>A scene object; Engine.Prefab makes a template instead.</summary>
		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool live)
		{
			this.name = name;
			this.live = live;
			transform.gameObject = this;
			components.Add(transform);
			if (live)
				Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			Engine.Added(c);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>() where T : Component
		{
			return components.OfType<T>().ToArray();
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return GetComponents<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
		}

		public static GameObject FindWithTag(string tag)
		{
			// An undefined tag simply finds nothing here, unlike Unity, which throws.
			return Engine.objects.Find(g => g.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.FindAll(g => g.tag == tag).ToArray();
		}

		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Rigidbody2D rigidbody2D { get { return gameObject.rigidbody2D; } }
		public Collider2D collider2D { get { return gameObject.collider2D; } }
		public AudioSource audio { get { return gameObject.audio; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() where T : Component { return gameObject.GetComponents<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return gameObject.GetComponentsInChildren<T>(); }
	}

	public class Behaviour : Component
	{
		bool on = true;
		internal bool awake, started;

		/// <summary>Calls OnEnable or OnDisable on a change, once the component has had its Awake.</summary>
		public bool enabled
		{
			get { return on; }
			set
			{
				if (on == value)
					return;
				on = value;
				if (awake)
					Engine.Send(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	/// <summary>Position only: no rotation or scale is modelled.</summary>
	public sealed class Transform : Component
	{
		Vector3 local;
		Transform up;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			get { return up == null ? local : up.position + local; }
			set { local = up == null ? value : value - up.position; }
		}

		/// <summary>
		/// Always identity here, unlike Unity, which returns the transform's actual world rotation.
		/// </summary>
		public Quaternion rotation { get { return Quaternion.identity; } }

		/// <summary>Setting it keeps the world position.</summary>
		public Transform parent
		{
			get { return up; }
			set
			{
				Vector3 world = position;
				if (up != null)
					up.children.Remove(this);
				up = value;
				if (up != null)
					up.children.Add(this);
				position = world;
			}
		}

		public Transform root { get { return up == null ? this : up.root; } }

		public void Translate(Vector3 translation)
		{
			position = position + translation;
		}

		public Vector3 InverseTransformPoint(float x, float y, float z)
		{
			// Subtracts the position only, ignoring the rotation and scale that Unity also
			// applies.
			return new Vector3(x, y, z) - position;
		}
	}
}
