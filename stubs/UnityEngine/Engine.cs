// Stand-in for the Unity host (not Unity): the frame, scene loading and message sending that the
// game's scripts rely on, driven by example/ and tests/.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>The scene builders, by scene number; each builds its objects in code.</summary>
		public static Action[] Scenes;
		public static Action<int> Loaded;
		public static int Scene;
		public static bool Quitting;
		public static float Now;
		/// <summary>What the scripts threw; Unity logs it and goes on.</summary>
		public static readonly List<Exception> Errors = new List<Exception>();

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(Object obj, float at)> destroys = new List<(Object, float)>();
		internal static int? levelToLoad;
		static List<Component> building;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public static IReadOnlyList<GameObject> Objects { get { return objects; } }

		/// <summary>A template object: it gets no messages until Instantiate copies it.</summary>
		public static GameObject Prefab(string name)
		{
			return new GameObject(name, false);
		}

		/// <summary>Replaces the scene; Awake and OnEnable wait until the builder is done.</summary>
		public static void Load(int scene)
		{
			foreach (GameObject g in objects)
				g.destroyed = true;
			objects.Clear();
			destroys.Clear();
			Scene = scene;
			Quitting = false;
			if (Loaded != null)
				Loaded(scene);
			building = new List<Component>();
			Scenes[scene]();
			List<Component> built = building;
			building = null;
			foreach (Component c in built)
				Wake(c);
		}

		public static void Click(float x, float y) { Input.click = new Vector2(x, y); }
		public static void Space() { Input.space = true; }
		public static void Touch() { Input.touches = new[] { new Touch { phase = TouchPhase.Began } }; }
		public static void Type(string text) { Input.inputString = text; }

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0 && !Quitting; i--)
				Frame();
		}

		public static void Frame()
		{
			foreach (MonoBehaviour b in Behaviours())
				if (b.enabled && !b.started)
				{
					b.started = true;
					Send(b, "Start");
				}
			foreach (MonoBehaviour b in Running())
				Send(b, "FixedUpdate");
			Physics2D.Step();
			foreach (MonoBehaviour b in Running())
				Send(b, "Update");
			GUI.Drawn.Clear();
			foreach (MonoBehaviour b in Running())
			{
				GUI.color = Color.white;
				Send(b, "OnGUI");
			}
			Input.Clear();
			foreach (var due in destroys.Where(d => d.at <= Now + 0.001f).ToList())
			{
				destroys.Remove(due);
				if (due.obj is GameObject g)
					Remove(g);
				else if (due.obj is Component c)
					c.gameObject.components.Remove(c);
			}
			Now += Time.deltaTime;
			if (levelToLoad is int level)
			{
				levelToLoad = null;
				Load(level);
			}
		}

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			return objects.ToArray().SelectMany(g => g.components.ToArray()).OfType<MonoBehaviour>();
		}

		static IEnumerable<MonoBehaviour> Running()
		{
			return Behaviours().Where(b => b.enabled && b.started && !b.gameObject.destroyed);
		}

		static void Remove(GameObject g)
		{
			foreach (Transform child in g.transform.children.ToArray())
				Remove(child.gameObject);
			g.transform.parent = null;
			g.destroyed = true;
			objects.Remove(g);
		}

		internal static void Added(Component c)
		{
			if (!c.gameObject.live)
				return;
			if (building != null)
				building.Add(c);
			else
				Wake(c);
		}

		/// <summary>Awake for every behaviour, then OnEnable if it is still enabled.</summary>
		internal static void Wake(Component c)
		{
			Behaviour b = c as Behaviour;
			if (b == null)
				return;
			b.awake = true;
			Send(b, "Awake");
			if (b.enabled)
				Send(b, "OnEnable");
		}

		/// <summary>Calls the message by name, private or public, if the component has it.</summary>
		internal static void Send(Component c, string message, object arg = null)
		{
			Type type = c.GetType();
			MethodInfo m;
			if (!methods.TryGetValue((type, message), out m))
				methods[(type, message)] = m = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return;
			try
			{
				m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg });
			}
			catch (TargetInvocationException e)
			{
				Errors.Add(e.InnerException);
				Console.Error.WriteLine(e.InnerException);
			}
		}

		/// <summary>A copy with its children and components; references inside it point at the copy.</summary>
		internal static GameObject Copy(GameObject original)
		{
			var map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(original, null, map);
			foreach (Object o in map.Values)
				for (Type t = o.GetType(); o is Component && t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(o) is Object value && map.TryGetValue(value, out Object mapped))
							f.SetValue(o, mapped);
			return copy;
		}

		static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(original.name) { tag = original.tag, layer = original.layer };
			map[original] = copy;
			map[original.transform] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.position = original.transform.position;
			foreach (Component c in original.components.Where(c => !(c is Transform)))
			{
				var clone = (Component)c.Clone();
				clone.gameObject = copy;
				if (clone is Behaviour b)
					b.awake = b.started = false;
				copy.components.Add(clone);
				map[c] = clone;
			}
			foreach (Transform child in original.transform.children)
				CopyTree(child.gameObject, copy.transform, map);
			return copy;
		}
	}

	public static class Time
	{
		/// <summary>
		/// Always 0.02 in this stub, unlike Unity, where deltaTime is the measured length of the
		/// last frame; so Run(1) plays exactly 50 frames.
		/// </summary>
		public static float deltaTime { get { return 0.02f; } }
		public static float fixedDeltaTime { get { return 0.02f; } }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		/// <summary>The upper bound is excluded.</summary>
		public static int Range(int min, int max)
		{
			return max <= min ? min : random.Next(min, max);
		}

		/// <summary>Both bounds are included.</summary>
		public static float Range(float min, float max)
		{
			return min + (max - min) * random.Next(0x1000001) / 0x1000000;
		}
	}

	public static class Mathf
	{
		public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
	}

	public static class Application
	{
		/// <summary>Set by the host: a folder that outlives a run.</summary>
		public static string persistentDataPath;

		public static void LoadLevel(int index) { Engine.levelToLoad = index; }
		/// <summary>
		/// In this stub this only sets Quitting, which stops Run and the host's loop, while Unity's
		/// Application.Quit shuts down a built player.
		/// </summary>
		public static void Quit() { Engine.Quitting = true; }
	}

	public static class Resources
	{
		/// <summary>The file name.* in the Resources folder beside the program, as a TextAsset.</summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			// The type argument is ignored here: a file matching path.* in a Resources folder
			// beside the program comes back as a TextAsset, whereas Unity returns an asset of the
			// requested type from the build's Resources.
			string dir = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources");
			string file = System.IO.Directory.Exists(dir) ? System.IO.Directory.GetFiles(dir, path + ".*").FirstOrDefault() : null;
			return file == null ? null : new TextAsset(path, System.IO.File.ReadAllText(file));
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720 in this stub, unlike Unity, which reports the actual screen or
		/// window size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
		public static Resolution[] resolutions { get { return new[] { new Resolution { width = 1280, height = 720 } }; } }
	}
}
