using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the scenes as example/ builds them, with a data folder and a log of its own.</summary>
public abstract class GameTest : IDisposable
{
	protected readonly StringWriter Log = new StringWriter();
	readonly TextWriter error = Console.Error;

	protected GameTest()
	{
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		Engine.Scenes = Scenes.All;
		Engine.Errors.Clear();
		Console.SetError(Log);
	}

	public void Dispose()
	{
		Console.SetError(error);
		Directory.Delete(Application.persistentDataPath, true);
		Assert.Empty(Engine.Errors);
	}

	protected static GameObject Find(string name)
	{
		return Engine.Objects.First(g => g.name == name);
	}

	protected static T Find<T>() where T : Component
	{
		return Engine.Objects.Select(g => g.GetComponent<T>()).First(c => c != null);
	}

	/// <summary>The last frame's draw of this text or texture, or null.</summary>
	protected static GuiRecord Drawn(string text)
	{
		return GUI.Drawn.LastOrDefault(d => d.text == text);
	}

	protected static void Click(float x, float y)
	{
		Engine.Click(x, y);
		Engine.Frame();
	}

	protected static void Space()
	{
		Engine.Space();
		Engine.Frame();
	}

	protected static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			Engine.Frame();
	}

	/// <summary>Runs frames until the condition holds, for ten seconds at most.</summary>
	protected static void Until(Func<bool> done)
	{
		for (int i = 0; i < 500 && !done(); i++)
			Engine.Frame();
		Assert.True(done());
	}

	protected static GameObject Tub { get { return Find("Bathtub"); } }

	/// <summary>
	/// A copy of a spawner prefab, moved onto the tub once its Start has sent it to x = 18; returns
	/// after the step that applies the forces of the touch.
	/// </summary>
	protected static GameObject AtTheTub(GameObject prefab)
	{
		var copy = (GameObject)UnityEngine.Object.Instantiate(prefab, new Vector3(0, 0, 0), Quaternion.identity);
		Engine.Frame();
		copy.transform.position = Tub.transform.position;
		Frames(2);
		return copy;
	}

	/// <summary>One frame, pressing space as a player would when a hazard is 8 to 10 units ahead of the tub.</summary>
	protected static void Dodge()
	{
		float tub = Tub.transform.position.x;
		if (GameObject.FindGameObjectsWithTag("Hazzard").Any(h => h.transform.position.x - tub > 8 && h.transform.position.x - tub < 10))
			Engine.Space();
		Engine.Frame();
	}

	/// <summary>Loads the race, plays the intro, presses space up to that many frames, and returns at launch.</summary>
	protected static ParalexBackgroundScript Launch(int presses)
	{
		Engine.Load(1);
		PushController bar = Find<PushController>();
		Until(() => bar.enabled);
		for (int i = 0; i < presses && bar.enabled; i++)
			Space();
		Until(() => !bar.enabled);
		return Find<ParalexBackgroundScript>();
	}
}
