// Stand-in for the Unity engine: input whose state the host sets, a GUI that records what it drew
// and takes the host's queued clicks, and PlayerPrefs kept in a plain text file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
	}

	public static class Input
	{
		static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static TouchPhase? touch;

		public static bool GetKey(string key) { return held.Contains(key) || down.Contains(key); }
		public static bool GetKeyDown(string key) { return down.Contains(key); }
		public static float GetAxis(string name) { return axes.TryGetValue(name, out float v) ? v : 0; }
		public static int touchCount { get { return touch == null ? 0 : 1; } }

		public static Touch GetTouch(int index)
		{
			if (touch == null || index != 0) throw new ArgumentException("Index out of bounds.");
			return new Touch { phase = touch.Value };
		}

		// The host's part: a key down for one frame, held, or let go; an axis; a finger down or up.
		public static void Press(string key) { down.Add(key); }
		public static void Hold(string key) { down.Add(key); held.Add(key); }
		public static void Release(string key) { held.Remove(key); }
		public static void SetAxis(string name, float value) { axes[name] = value; }
		public static void SetTouch(bool finger) { touch = finger ? TouchPhase.Began : touch == null ? null : TouchPhase.Ended; }

		internal static void EndFrame()
		{
			down.Clear();
			if (touch == TouchPhase.Began) touch = TouchPhase.Stationary;
			else if (touch == TouchPhase.Ended) touch = null;
		}

		internal static void Clear() { held.Clear(); down.Clear(); axes.Clear(); touch = null; }
	}

	public sealed class GUISkin
	{
		public Font font;
	}

	public static class GUI
	{
		public static Matrix4x4 matrix;
		public static Color color = Color.white;
		public static GUISkin skin = new GUISkin();

		// What the last OnGUI pass drew, and the text of the button the host clicks next.
		public static readonly List<(string kind, string text, Color color)> drawn = new List<(string, string, Color)>();
		public static string click;

		public static void Label(Rect r, string text) { drawn.Add(("Label", text, color)); }
		public static void Label(Rect r, Texture image) { drawn.Add(("Label", image ? "[" + image.name + "]" : "[]", color)); }
		public static void Box(Rect r, string text) { drawn.Add(("Box", text, color)); }

		public static bool Button(Rect r, string text)
		{
			drawn.Add(("Button", text, color));
			if (click != text) return false;
			click = null;
			return true;
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		static string file;

		// Set by the host: the file that keeps the values from one run to the next.
		public static string path
		{
			get { return file; }
			set
			{
				file = value;
				values.Clear();
				if (!File.Exists(file)) return;
				foreach (var line in File.ReadAllLines(file))
				{
					var kv = line.Split('=');
					if (kv.Length == 2 && int.TryParse(kv[1], out int v)) values[kv[0]] = v;
				}
			}
		}

		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static int GetInt(string key) { return values.TryGetValue(key, out int v) ? v : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }

		public static void Save()
		{
			if (file != null) File.WriteAllLines(file, values.Select(kv => kv.Key + "=" + kv.Value));
		}
	}
}
