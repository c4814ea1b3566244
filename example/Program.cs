using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Starts the game and plays the touch screen from standard input, one command a line:
/// wait S, tap X Y, swipe X Y1 Y2, look, quit. Prints the GUI whenever it changes.
/// </summary>
public static class Program
{
	static List<string> shown = new List<string>();

	public static void Main()
	{
		PlayerPrefs.path = "PlayerPrefs.txt";
		Scenes.Start();
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			try
			{
				Run(words);
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
			{
				Console.WriteLine("commands: wait S | tap X Y | swipe X Y1 Y2 | look | quit");
			}
		}
		Player.Quit();
	}

	static void Run(string[] words)
	{
		if (words.Length == 0)
			return;
		if (words[0] == "wait")
			Wait(Number(words[1]));
		else if (words[0] == "tap")
			Tap(Number(words[1]), Number(words[2]));
		else if (words[0] == "swipe")
			Swipe(Number(words[1]), Number(words[2]), Number(words[3]));
		else if (words[0] == "look")
			foreach (string seen in Look())
				Console.WriteLine(seen);
		else
			throw new FormatException();
	}

	public static void Wait(float seconds)
	{
		for (int frames = (int) Math.Round(seconds * 30); frames > 0; frames--)
			Frame(null, 0);
	}

	/// <summary>A touch begins and ends at screen pixel x, y.</summary>
	public static void Tap(float x, float y)
	{
		Frame(new Vector2(x, y), iPhoneTouchPhase.Began);
		Frame(new Vector2(x, y), iPhoneTouchPhase.Ended);
	}

	/// <summary>A touch begins at x, from, moves to x, to over four frames and ends there.</summary>
	public static void Swipe(float x, float from, float to)
	{
		Frame(new Vector2(x, from), iPhoneTouchPhase.Began);
		for (int step = 1; step <= 4; step++)
			Frame(new Vector2(x, from + (to - from) * step / 4), iPhoneTouchPhase.Moved);
		Frame(new Vector2(x, to), iPhoneTouchPhase.Ended);
	}

	/// <summary>Each collider's object in view: its name and the screen point half a unit under its box's top.</summary>
	public static List<string> Look()
	{
		List<string> seen = new List<string>();
		foreach (Collider collider in UnityEngine.Object.FindObjectsOfType(typeof(Collider)))
		{
			Vector3 point = Camera.main.WorldToScreenPoint(collider.transform.position + collider.center + new Vector3(0, collider.size.y / 2 - 0.5f, 0));
			if (point.x >= 0 && point.x <= 480 && point.y >= 0 && point.y <= 320)
				seen.Add(collider.name + " " + Math.Round(point.x) + "," + Math.Round(point.y));
		}
		return seen;
	}

	static void Frame(Vector2? touch, iPhoneTouchPhase phase)
	{
		if (touch.HasValue)
			Player.Frame(touch.Value, phase);
		else
			Player.Frame();
		if (string.Join("\n", GUI.elements) == string.Join("\n", shown))
			return;
		shown = new List<string>(GUI.elements);
		Console.WriteLine("-- " + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + " s, " + Scenes.Names[Player.loadedLevel] + " --");
		foreach (string element in shown)
			Console.WriteLine("  " + element);
	}

	static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}
}
