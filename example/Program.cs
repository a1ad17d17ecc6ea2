using System;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// The host's part, not the game's: starts at scene 0 and plays the commands read from standard
/// input, one a line: click X Y, key space, touch, type TEXT, wait SECONDS, screen.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Application.persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "bathtub-race");
		Directory.CreateDirectory(Application.persistentDataPath);
		Engine.Scenes = Scenes.All;
		Engine.Loaded = n => Console.WriteLine("scene " + n + ": " + Scenes.Names[n]);
		Engine.Load(0);
		string line;
		while (!Engine.Quitting && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ', 2);
			switch (words[0])
			{
			case "click":
				string[] at = words[1].Split(' ');
				Engine.Click(float.Parse(at[0], CultureInfo.InvariantCulture), float.Parse(at[1], CultureInfo.InvariantCulture));
				Engine.Frame();
				break;
			case "key":
				Engine.Space();
				Engine.Frame();
				break;
			case "touch":
				Engine.Touch();
				Engine.Frame();
				break;
			case "type":
				Engine.Type(words.Length < 2 ? "" : words[1].Replace("\\b", "\b").Replace("\\n", "\n"));
				Engine.Frame();
				break;
			case "wait":
				Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
				break;
			case "screen":
				PrintScreen();
				break;
			case "":
				break;
			default:
				Console.WriteLine("unknown command: " + line);
				break;
			}
		}
		if (Engine.Quitting)
			Console.WriteLine("quit");
	}

	/// <summary>The last frame's GUI draws, the sprites shown and the sounds playing.</summary>
	static void PrintScreen()
	{
		foreach (GuiRecord draw in GUI.Drawn)
			Console.WriteLine(draw);
		foreach (GameObject g in Engine.Objects)
		{
			SpriteRenderer sprite = g.GetComponent<SpriteRenderer>();
			if (sprite != null && sprite.enabled)
				Console.WriteLine("Sprite " + g.name + " at " + g.transform.position + " \"" + (sprite.sprite == null ? "" : sprite.sprite.name) + "\"");
			AudioSource audio = g.audio;
			if (audio != null && audio.isPlaying)
				Console.WriteLine("Sound " + g.name + " \"" + audio.playing.name + "\"");
		}
	}
}
