/*
 * Builds each level's objects, in build order, for the stub player, which runs a builder when its
 * level loads and only then sends Awake, so every object here exists before any Awake runs. The
 * playable levels share Level for the GameManager, the Runner and a following camera, and Spawner
 * for a spawner hung off that camera. Piece makes platform prefabs and Art makes blank named
 * textures.
 */
using System;
using UnityEngine;

/// <summary>
/// The engine's part of the scenes: each level's objects with their inspector values, in build
/// order. Art is blank named placeholders.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Start pairs these names with the builders by index, and LoadLevel finds a level by its name
	/// here, so each name must sit at its builder's position.
	/// </summary>
	public static readonly string[] Names = { "Splash", "Splash2", "MainMenu1", "Runner1", "Tutorial" };

	public static void Start()
	{
		Player.Start(Names, new Action[] { Splash, Splash2, MainMenu1, Runner1, Tutorial });
	}

	public static void Splash()
	{
		new GameObject("Splash").AddComponent<Splash>();
	}

	public static void Splash2()
	{
		new GameObject("Splash2").AddComponent<Splash2>();
	}

	public static void MainMenu1()
	{
		Manager();
		GameObject runner = Runner("Stand");
		runner.AddComponent<EndGameHandler>();
		new GameObject("Main Camera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
	}

	public static void Runner1()
	{
		GameObject camera = Level();
		platformFactory3 factory = Spawner(camera).AddComponent<platformFactory3>();
		factory.platform1 = Piece<clickDragSnap>("Platform1");
		factory.platform2 = Piece<clickDragSnap>("Platform2");
		factory.platform3 = Piece<clickDragSnap>("Platform3");
		factory.platform4 = Piece<clickDragSnap>("Platform4");
		factory.platform5 = Piece<clickDragSnap>("Platform5");
		factory.platform6 = Piece<clickDragSnap>("Platform6");
		new GameObject("FingerManager").AddComponent<FingerManager4>();
	}

	public static void Tutorial()
	{
		GameObject camera = Level();
		Spawner(camera).AddComponent<TutorialFactory>().platform1 = Piece<TutorialClickDragSnap>("Platform1");
		new GameObject("FingerManager").AddComponent<TutorialFingermanager>();
	}

	static void Manager()
	{
		GameManager manager = new GameObject("GameManager").AddComponent<GameManager>();
		manager.RunnerTitle = Art("RunnerTitle", 200, 60);
		manager.PlayButton1 = Art("PlayButton1", 120, 50);
		manager.HighScore1 = Art("HighScore1", 120, 40);
		manager.Retry = Art("Retry", 120, 50);
		manager.Menu = Art("Menu", 120, 50);
		manager.Level = Art("Level", 80, 30);
		manager.Meters = Art("Meters", 80, 30);
		manager.Distance1 = Art("Distance1", 100, 30);
		manager.Tutorial = Art("Tutorial", 120, 50);
		manager.customButton = new GUIStyle();
		manager.tutorial = new GUIStyle();
	}

	/// <summary>The running scene's GameManager, Runner and following camera; returns the camera.</summary>
	static GameObject Level()
	{
		Manager();
		// Step updates scene objects in creation order, so each frame the GameManager's Update
		// runs before the Runner's.
		GameObject runner = Runner("WalkBasic", "WalkMotion", "WalkLookAround", "Cry", "Stand", "Hit", "Fell");
		// Layer 2 is the layer the default Physics.Raycast skips, so a touch over the runner
		// reaches the piece behind it.
		runner.layer = 2;
		runner.AddComponent<Runner>();
		runner.AddComponent<EndGameHandler>();
		runner.AddComponent<WalkAnimationScript>().randomInterval = 5;
		runner.AddComponent<CharacterSpeed>();
		runner.AddComponent<CameraTargetAttributes>();
		GameObject camera = new GameObject("Main Camera");
		camera.AddComponent<Camera>();
		camera.AddComponent<CameraFollow>();
		camera.transform.position = new Vector3(-12, 1, -10);
		return camera;
	}

	/// <summary>The runner standing on the first pieces, with an Animation2D for each name.</summary>
	static GameObject Runner(params string[] animations)
	{
		GameObject runner = new GameObject("Runner");
		// The controller's 1 x 2 x 1 box centred here has its bottom at y 1 - 1 = 0, the top of a
		// piece placed at y 0, and stepOffset lets it climb ledges up to 0.5 high.
		runner.transform.position = new Vector3(-12, 1, 0);
		runner.AddComponent<CharacterController>().stepOffset = 0.5f;
		runner.AddComponent<Renderer>();
		foreach (string name in animations)
		{
			Animation2D animation = runner.AddComponent<Animation2D>();
			animation.animationName = name;
			animation.animateObject = runner;
			animation.seqTextureNum = 2;
			animation.seqTextures = new Texture2D[] { Art(name + "Seq0", 32, 64), Art(name + "Seq1", 32, 64) };
			animation.loopTextureNum = 4;
			animation.loopTextures = new Texture2D[4];
			for (int i = 0; i < 4; i++)
				animation.loopTextures[i] = Art(name + "Loop" + i, 32, 64);
		}
		return runner;
	}

	/// <summary>A child of the camera, ahead of the view at the running surface's height.</summary>
	static GameObject Spawner(GameObject camera)
	{
		GameObject spawner = new GameObject("PlatformSpawner");
		// With the camera at (-12, 1, -10) the spawner lands at (-2, 0, 0), 10 units ahead of the
		// runner at foot height and in its plane.
		spawner.transform.position = camera.transform.position + new Vector3(10, -1, 10);
		// Set after the position because the parent setter keeps the world position, so the offset
		// stays (10, -1, 10).
		spawner.transform.parent = camera.transform;
		return spawner;
	}

	/// <summary>A piece prefab: a column 3 wide, 8 high and 1 deep whose top is at the piece's y.</summary>
	static GameObject Piece<T>(string name) where T : MonoBehaviour, new()
	{
		GameObject piece = Player.Prefab(name);
		Collider box = piece.AddComponent<Collider>();
		// Centre -4 and height 8 make the box span y -8 to 0 about the piece, so its top is at the
		// piece's own y.
		box.center = new Vector3(0, -4, 0);
		box.size = new Vector3(3, 8, 1);
		piece.AddComponent<T>();
		return piece;
	}

	static Texture2D Art(string name, int width, int height)
	{
		Texture2D texture = new Texture2D(width, height);
		texture.name = name;
		return texture;
	}
}
