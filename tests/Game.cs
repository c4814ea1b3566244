using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Launches the example's game and reads what it shows.</summary>
static class Game
{
	public static StringWriter log;

	/// <summary>A new launch; fresh drops the PlayerPrefs file first.</summary>
	public static void Launch(bool fresh = true)
	{
		string path = Path.Combine(Path.GetTempPath(), "RunnerTests-PlayerPrefs.txt");
		if (fresh)
			File.Delete(path);
		PlayerPrefs.path = path;
		log = new StringWriter();
		Console.SetError(log);
		Scenes.Start();
	}

	/// <summary>From a fresh launch through the splash screens to the menu, then a menu button.</summary>
	public static void Open(string button)
	{
		Launch();
		Program.Wait(20.2f);
		if (button == "Play")
			Program.Tap(75, 70);
		else
			Program.Tap(360, 65);
		Program.Wait(1 / 30f);
	}

	public static string Level { get { return Scenes.Names[Player.loadedLevel]; } }

	/// <summary>The text of the label drawn at that GUI position.</summary>
	public static string Label(string at)
	{
		string element = GUI.elements.FirstOrDefault(e => e.StartsWith("label [" + at + " "));
		return element == null ? null : element.Substring(element.IndexOf(']') + 2);
	}

	public static bool Shows(string name) { return GUI.elements.Any(e => e.EndsWith("] " + name)); }

	public static GameObject Runner { get { return GameObject.Find("Runner"); } }

	public static MonoBehaviour Spawner(string script) { return (MonoBehaviour) GameObject.Find("PlatformSpawner").GetComponent(script); }

	public static platformFactory3 Factory { get { return (platformFactory3) Spawner("platformFactory3"); } }

	/// <summary>A piece of the running or the tutorial row, by its place in the factory's list.</summary>
	public static GameObject Piece(int index)
	{
		MonoBehaviour tutorial = Spawner("TutorialFactory");
		return (GameObject) (tutorial == null ? Factory.platList : ((TutorialFactory) tutorial).platList)[index];
	}

	public static string State { get { return Label("20,300"); } }

	public static string Distance { get { return Label("120,0"); } }

	/// <summary>Runs frames until the game-over panel shows.</summary>
	public static void RunUntilOver()
	{
		for (int frames = 0; frames < 1800 && GameManager.gameState != 2; frames++)
			Program.Wait(1 / 30f);
		Program.Wait(0.1f);
		Assert.Equal("2", State);
	}

	/// <summary>The animation the runner shows: its texture's name less the frame.</summary>
	public static string Showing
	{
		get
		{
			string texture = Runner.renderer.material.mainTexture.name;
			return texture.Substring(0, texture.Length - (texture.Contains("Loop") ? 5 : 4));
		}
	}

	public static Animation2D Animation(string name)
	{
		return Runner.GetComponents(typeof(Animation2D)).Cast<Animation2D>().First(a => a.animationName == name);
	}

	/// <summary>The screen point of a piece half a unit below its top.</summary>
	public static Vector3 OnScreen(GameObject piece)
	{
		return Camera.main.WorldToScreenPoint(piece.transform.position + new Vector3(0, -0.5f, 0));
	}

	public static void Swipe(GameObject piece, float pixels)
	{
		Vector3 point = OnScreen(piece);
		Program.Swipe(point.x, point.y, point.y + pixels);
	}

	public static void MoveTo(GameObject piece, float y)
	{
		piece.transform.position = new Vector3(piece.transform.position.x, y, 0);
	}
}
