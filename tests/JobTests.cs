/*
 * Drives the game end to end, one test per job. Each test gets its own launch through Game.Launch
 * or Game.Open, which clears the saved prefs file, redirects the error stream into Game.log and
 * restarts the scenes. It then advances time with Program.Wait and feeds input through
 * Program.Tap, Program.Swipe or Game.Swipe. Results are read back from drawn GUI labels, the
 * loaded scene, the runner's position and animations, and the factory's piece list. All tests
 * share static state through Game and the player, which is why the assembly disables test
 * parallelisation.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test for each job the game offers, driven through the example's scenes and the touch screen.</summary>
public class JobTests
{
	[Fact]
	public void SplashScreensLeadToTheMenu()
	{
		Game.Launch();
		// The two waits bracket the switch from Splash to Splash2, which falls between 9.9 and
		// 10.2 seconds; a further 10 seconds reaches the menu at 20.2, the same wait Game.Open
		// uses.
		Program.Wait(9.9f);
		Assert.Equal("Splash", Game.Level);
		Program.Wait(0.3f);
		Assert.Equal("Splash2", Game.Level);
		Program.Wait(10f);
		Assert.Equal("MainMenu1", Game.Level);
	}

	[Fact]
	public void TheMenuShowsTheHighScoreAndOpensTheRunAndTheTutorial()
	{
		Game.Launch();
		// Set after Launch, because Launch deletes the prefs file when fresh; the menu should then
		// draw 12 in the label at 165,270.
		PlayerPrefs.SetInt("highScore", 12);
		Program.Wait(20.2f);
		Assert.True(Game.Shows("RunnerTitle"));
		Assert.Equal("12", Game.Label("165,270"));
		Assert.Equal("0", Game.State);
		// The same point that Game.Open taps for Play.
		Program.Tap(75, 70);
		Program.Wait(0.1f);
		Assert.Equal("Runner1", Game.Level);
		Assert.Equal("1", Game.State);
		Assert.Equal("0", Game.Distance);
		// Open relaunches from scratch, so the tutorial is reached through a second full pass of
		// the splash screens, not from the run.
		Game.Open("Tutorial");
		Program.Wait(0.1f);
		Assert.Equal("Tutorial", Game.Level);
		Assert.Equal("3", Game.State);
	}

	[Fact]
	public void TheRunnerRunsOverThePiecesAndTheSpawnerKeepsTheRowFilled()
	{
		Game.Open("Play");
		GameObject first = Game.Piece(0);
		// After 3.5 seconds the first piece is gone (a destroyed Unity object compares as false)
		// and the row holds eight pieces again. The camera sits 0.75 ahead of the runner, the
		// piece at index 2 can no longer move while index 3 still can, and the HUD distance equals
		// the factory's traveled count.
		Program.Wait(3.5f);
		Vector3 runner = Game.Runner.transform.position;
		Assert.True(runner.x > 4);
		Assert.True(((CharacterController) Game.Runner.GetComponent(typeof(CharacterController))).isGrounded);
		Assert.Equal(runner.x + 0.75f, Camera.main.transform.position.x, 3);
		Assert.Equal(8, Game.Factory.platList.length);
		Assert.False(first);
		Assert.False(((clickDragSnap) Game.Piece(2).GetComponent("clickDragSnap")).canMove);
		Assert.True(((clickDragSnap) Game.Piece(3).GetComponent("clickDragSnap")).canMove);
		int traveled = Game.Factory.returnTraveledPlats();
		Assert.True(traveled >= 2);
		Assert.Equal(traveled.ToString(), Game.Distance);
	}

	[Fact]
	public void EveryFortyPiecesTheLevelRisesAndTheRunnerAndItsAnimationsSpeedUp()
	{
		Game.Open("Play");
		// Calling FollowPattern directly advances the factory forty pieces without waiting for the
		// runner. The label at 405,0 should then read 2, the runner's speed should be 6, and every
		// Animation2D should play at 24 frames per second.
		for (int i = 0; i < 40; i++)
			Game.Factory.FollowPattern();
		Program.Wait(0.1f);
		Assert.Equal("2", Game.Label("405,0"));
		Assert.Equal(6f, ((Runner) Game.Runner.GetComponent("Runner")).speed);
		Assert.All(Game.Runner.GetComponents(typeof(Animation2D)), a => Assert.Equal(24, ((Animation2D) a).playFPS));
	}

	[Fact]
	public void ASwipeUpLiftsALowPieceInLineWithTheOneBefore()
	{
		Game.Open("Play");
		// Dropping piece 2 by two units leaves it below its neighbours, and a 64-pixel upward
		// swipe should lift it back to 0.
		Game.MoveTo(Game.Piece(2), -2);
		Game.Swipe(Game.Piece(2), 64);
		Program.Wait(0.5f);
		Assert.Equal(0f, Game.Piece(2).transform.position.y);
		// This second swipe starts well away from the piece, at screen y 300, and must leave it at
		// 0 without logging an exception.
		Program.Swipe(Game.OnScreen(Game.Piece(2)).x, 300, 200);
		Assert.Equal(0f, Game.Piece(2).transform.position.y);
		Assert.DoesNotContain("Exception", Game.log.ToString());
	}

	[Fact]
	public void AHaltAgainstAWallEndsTheRun()
	{
		Game.Open("Play");
		// Raising piece 3 by two units puts a wall in the path. Within two seconds Hit plays and
		// no walk does; after that, runner and camera hold their x while state 2 and Retry show.
		Game.MoveTo(Game.Piece(3), 2);
		Program.Wait(2f);
		Assert.True(Game.Animation("Hit").isPlay);
		Assert.DoesNotContain(new[] { "WalkBasic", "WalkMotion", "WalkLookAround" }, name => Game.Animation(name).isPlay);
		float x = Game.Runner.transform.position.x;
		Program.Wait(0.5f);
		Assert.Equal(x, Game.Runner.transform.position.x);
		Assert.Equal(x, Camera.main.transform.position.x);
		Assert.Equal("2", Game.State);
		Assert.True(Game.Shows("Retry"));
	}

	[Fact]
	public void APieceFlickedUpAheadIsAWallTheRunnerHaltsAt()
	{
		Game.Open("Play");
		// Flicked up 100 pixels, piece 4 stays high, so the runner should stop two units short of
		// its x, to two decimal places.
		GameObject piece = Game.Piece(4);
		Game.Swipe(piece, 100);
		Game.RunUntilOver();
		Assert.True(Game.Animation("Hit").isPlay);
		Assert.True(Game.Shows("Retry"));
		Assert.Equal(piece.transform.position.x - 2, Game.Runner.transform.position.x, 2);
	}

	[Fact]
	public void RetryStartsAFreshRunAndMenuShowsTheHighScore()
	{
		Game.Open("Play");
		// This distance must come back as the menu's high score at the end, so the second run,
		// walled off early at piece 3, must not beat it.
		Game.RunUntilOver();
		string distance = Game.Distance;
		Assert.NotEqual("0", distance);
		// On the game-over panel, Retry is at 350,145 and Menu is at 120,145; Retry reloads
		// Runner1 with distance 0 and the label at 405,0 back at 1.
		Program.Tap(350, 145);
		Program.Wait(0.1f);
		Assert.Equal("Runner1", Game.Level);
		Assert.Equal("0", Game.Distance);
		Assert.Equal("1", Game.Label("405,0"));
		Game.MoveTo(Game.Piece(3), 2);
		Game.RunUntilOver();
		Program.Tap(120, 145);
		Program.Wait(0.1f);
		Assert.Equal("MainMenu1", Game.Level);
		Assert.Equal(distance, Game.Label("165,270"));
	}

	[Fact]
	public void QuittingKeepsTheHighScoreForTheNextLaunch()
	{
		Game.Open("Play");
		Game.RunUntilOver();
		string distance = Game.Distance;
		// A non-fresh launch keeps the prefs file, so the score saved before Quit must appear on
		// the new menu.
		Player.Quit();
		Game.Launch(fresh: false);
		Program.Wait(20.2f);
		Assert.Equal("0", Game.State);
		Assert.Equal(distance, Game.Label("165,270"));
	}

	[Fact]
	public void TheTutorialTeachesRaisingTheLowPieces()
	{
		Game.Open("Tutorial");
		// The tutorial row starts with pieces 2 to 4 two units low. Each is lifted with an upward
		// swipe, which lets the runner pass x 2 while the state stays 3.
		Assert.Contains(GUI.elements, e => e.Contains("The runner will always run"));
		Assert.Equal(new float[] { 0, 0, -2, -2, -2, 0, 0, 0 }, Enumerable.Range(0, 8).Select(i => Game.Piece(i).transform.position.y));
		Game.Swipe(Game.Piece(2), 64);
		Program.Wait(0.5f);
		Program.Swipe(Game.OnScreen(Game.Piece(2)).x, 300, 200);
		Assert.Equal(0f, Game.Piece(2).transform.position.y);
		Assert.DoesNotContain("Exception", Game.log.ToString());
		Game.Swipe(Game.Piece(3), 64);
		Game.Swipe(Game.Piece(4), 64);
		Program.Wait(3f);
		Assert.True(Game.Runner.transform.position.x > 2);
		Assert.Equal("3", Game.State);
		// The tap at 65,50 leaves the tutorial for the menu.
		Program.Tap(65, 50);
		Program.Wait(0.1f);
		Assert.Equal("MainMenu1", Game.Level);
	}

	[Fact]
	public void TheRunnerWalksAndNowAndThenTakesAnotherWalkForOnePeriod()
	{
		Game.Open("Play");
		((WalkAnimationScript) Game.Runner.GetComponent("WalkAnimationScript")).randomInterval = 1;
		List<string> walks = new List<string>();
		for (int frame = 0; frame < 60; frame++)
		{
			Program.Wait(1 / 30f);
			if (walks.Count == 0 || walks.Last() != Game.Showing)
				walks.Add(Game.Showing);
		}
		Assert.Equal("WalkBasic", walks[0]);
		Assert.Contains(walks[1], new[] { "WalkMotion", "WalkLookAround" });
		Assert.Equal(new[] { "WalkBasic", walks[1], "WalkBasic" }, walks.Take(3));
	}

	[Fact]
	public void SmallComponentsGlideSnapAndLogTheGroundSpeed()
	{
		Game.Open("Play");
		// LerpTo should reach y 3 within a second of the lerpTo message. snapToGrid should round
		// (1.3, 0.2, -0.8) to the nearest half unit, giving (1.5, 0.0, -1.0), and the log must
		// carry the ground speed 5.
		GameObject glider = new GameObject("Glider");
		glider.AddComponent<LerpTo>();
		GameObject snapped = new GameObject("Snapped");
		snapped.AddComponent<snapToGrid>();
		snapped.transform.position = new Vector3(1.3f, 0.2f, -0.8f);
		glider.SendMessage("lerpTo", 3f);
		Program.Wait(1f);
		Assert.Equal(3f, glider.transform.position.y);
		Assert.Equal("(1.5, 0.0, -1.0)", snapped.transform.position.ToString());
		Assert.Contains("horizontalSpeed:5", Game.log.ToString());
	}

	[Fact]
	public void FactoryCallsAddSnapAndCountPieces()
	{
		// Twenty CreatePlatform calls each add a piece, which is parked in view at height -3,
		// tapped, then sent away to x 100. Across them six distinct names must appear with no
		// exception logged, and the traveled count must read 20.
		Game.Open("Play");
		platformFactory3 factory = Game.Factory;
		HashSet<string> made = new HashSet<string>();
		for (int i = 0; i < 20; i++)
		{
			factory.CreatePlatform();
			GameObject piece = (GameObject) factory.platList[factory.platList.length - 1];
			made.Add(piece.name);
			piece.transform.position = new Vector3(Camera.main.transform.position.x + 4, -3, 0);
			Vector3 point = Game.OnScreen(piece);
			Program.Tap(point.x, point.y);
			piece.transform.position = new Vector3(100, 0, 0);
		}
		Assert.Equal(6, made.Count);
		Assert.DoesNotContain("Exception", Game.log.ToString());
		Assert.Equal(20, factory.returnTraveledPlats());
		// Two pieces of type platform2 are added through addPlatFromPattern. snapTest, given the
		// list length, should then put the last piece, dropped to -2, one unit above the piece
		// before it.
		PlatTypePos ramp = new PlatTypePos();
		ramp.type = factory.platform2;
		factory.addPlatFromPattern(ramp);
		factory.addPlatFromPattern(ramp);
		Program.Wait(1 / 30f);
		int last = factory.platList.length;
		Game.MoveTo(Game.Piece(last - 1), -2);
		factory.snapTest(last);
		Program.Wait(0.5f);
		Assert.Equal(Game.Piece(last - 2).transform.position.y + 1, Game.Piece(last - 1).transform.position.y);
	}
}
