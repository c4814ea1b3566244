// Stand-in for the Unity engine: immediate-mode GUI recorded each frame, blank placeholder
// textures, PlayerPrefs kept in a text file, and the log on standard error.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public override string ToString() { return "[" + x + "," + y + " " + width + "x" + height + "]"; }
	}

	public class GUIStyle
	{
	}

	/// <summary>Records the frame's labels and buttons; GUI y counts from the top.</summary>
	public static class GUI
	{
		public static List<string> elements = new List<string>();

		public static void Label(Rect position, string text) { elements.Add("label " + position + " " + text); }

		public static void Label(Rect position, string text, GUIStyle style) { Label(position, text); }

		public static void Label(Rect position, Texture image, GUIStyle style) { Label(position, image.name); }

		/// <summary>True in the frame a touch ends inside it.</summary>
		public static bool Button(Rect position, Texture image, GUIStyle style)
		{
			elements.Add("button " + position + " " + image.name);
			Vector2 point = Player.touch.position;
			float guiY = 320 - point.y;
			return Input.GetMouseButtonUp(0) && point.x >= position.x && point.x <= position.x + position.width
				&& guiY >= position.y && guiY <= position.y + position.height;
		}
	}

	/// <summary>A named blank placeholder.</summary>
	public class Texture : Object
	{
		public int width;
		public int height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class Material
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	/// <summary>Kept in a text file, one key=value a line, whose path the example sets.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values = new Dictionary<string, int>();
		static string file;

		public static string path
		{
			set
			{
				file = value;
				values.Clear();
				if (File.Exists(file))
					foreach (string line in File.ReadAllLines(file))
						values[line.Substring(0, line.IndexOf('='))] = int.Parse(line.Substring(line.IndexOf('=') + 1));
			}
		}

		/// <summary>A missing key reads 0.</summary>
		public static int GetInt(string key)
		{
			int value;
			return values.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> pair in values)
				lines.Add(pair.Key + "=" + pair.Value);
			File.WriteAllLines(file, lines);
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }

		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
	}
}
