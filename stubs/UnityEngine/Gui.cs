// Stand-in for Unity's immediate-mode GUI and input (not Unity): draws are recorded for the host to
// print, and the host sets one frame's input.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>One draw of the last frame: its kind, rect, text or texture name and GUI.color's alpha.</summary>
	public sealed class GuiRecord
	{
		public string kind, text;
		public Rect rect;
		public float alpha;

		public override string ToString()
		{
			string at = kind == "Row" ? "" : " (" + rect.x + ", " + rect.y + ", " + rect.width + ", " + rect.height + ")";
			return kind + at + " \"" + text + "\"" + (alpha < 1 ? " alpha " + alpha.ToString("0.###") : "");
		}
	}

	public class GUIStyle { }

	public sealed class GUILayoutOption { }

	public static class GUI
	{
		public static Color color = Color.white;
		public static readonly List<GuiRecord> Drawn = new List<GuiRecord>();

		internal static void Draw(string kind, Rect rect, string text)
		{
			Drawn.Add(new GuiRecord { kind = kind, rect = rect, text = text, alpha = color.a });
		}

		/// <summary>True in the frame of a click inside its rect (y grows downward from the top).</summary>
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Draw("Button", position, text);
			Vector2 p = Input.click ?? new Vector2(-1, -1);
			return p.x >= position.x && p.x <= position.x + position.width && p.y >= position.y && p.y <= position.y + position.height;
		}

		public static void Label(Rect position, string text, GUIStyle style) { Draw("Label", position, text); }
		public static void Box(Rect position, string text) { Draw("Box", position, text); }
		public static void DrawTexture(Rect position, Texture image) { Draw("Texture", position, image == null ? null : image.name); }
	}

	/// <summary>Labels go in horizontal groups, each recorded as one line, its labels joined by " | ".</summary>
	public static class GUILayout
	{
		static List<string> row;

		public static void Space(float pixels) { }
		public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
		public static void BeginHorizontal(params GUILayoutOption[] options) { row = new List<string>(); }
		public static void BeginHorizontal(GUIStyle style, params GUILayoutOption[] options) { row = new List<string>(); }

		public static void EndHorizontal()
		{
			GUI.Draw("Row", default(Rect), string.Join(" | ", row));
			row = null;
		}

		public static void Label(string text, GUIStyle style, params GUILayoutOption[] options)
		{
			row.Add(text);
		}
	}

	public enum KeyCode { Space = 32 }

	public enum TouchPhase { Began }

	public struct Touch
	{
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static bool space;
		internal static Vector2? click;

		public static string inputString { get; internal set; } = "";
		public static Touch[] touches { get; internal set; } = new Touch[0];
		public static int touchCount { get { return touches.Length; } }

		public static bool GetKeyDown(KeyCode key) { return key == KeyCode.Space && space; }

		internal static void Clear()
		{
			space = false;
			click = null;
			inputString = "";
			touches = new Touch[0];
		}
	}
}
