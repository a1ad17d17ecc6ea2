// Stand-in for Unity's assets and rendering, sound and camera components (not Unity): blank
// placeholders with a name, and the members the game's scripts use.
namespace UnityEngine
{
	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	public class Texture : Object
	{
		public Texture(string name) { this.name = name; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(string name) : base(name) { }
	}

	public class AudioClip : Object
	{
		public readonly float length;

		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class TextAsset : Object
	{
		public TextAsset(string name, string text) { this.name = name; this.text = text; }

		public string text { get; }
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public int sortingOrder;
		public bool enabled = true;
	}

	public class Animator : Behaviour { }

	/// <summary>Play starts the clip; it plays for the clip's length.</summary>
	public class AudioSource : Component
	{
		public AudioClip clip;
		float until;

		public AudioClip playing { get; private set; }

		public void Play()
		{
			playing = clip;
			until = Engine.Now + (clip == null ? 0 : clip.length);
		}

		public bool isPlaying { get { return Engine.Now < until; } }
	}

	public class Camera : Behaviour
	{
		public float orthographicSize, aspect;

		/// <summary>The camera on the object tagged "MainCamera".</summary>
		public static Camera main
		{
			get
			{
				GameObject g = GameObject.FindWithTag("MainCamera");
				return g == null ? null : g.GetComponent<Camera>();
			}
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 d = position - transform.position;
			return new Vector3((d.x / (orthographicSize * aspect) + 1) / 2 * Screen.width, (d.y / orthographicSize + 1) / 2 * Screen.height, d.z);
		}
	}
}
