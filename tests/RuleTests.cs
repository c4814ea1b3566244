/*
 * Checks the rules the jobs rest on: the factory's pattern sequence and random heights, tap and
 * slide snapping, the tap width, mouse dragging, frozen pieces, falls, the tutorial pattern, the
 * 2D animation player and the vertDragMine picker. As in the job tests, each test starts a new
 * launch through Game, drives it with waits and raw touch frames, and reads the results from piece
 * positions, animations, GUI labels and the captured error log.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules and branches the jobs rest on.</summary>
public class RuleTests
{
	[Fact]
	public void EachPatternHandsOverOnlyWhenItsCounterWraps()
	{
		Game.Open("Play");
		// Each FollowPattern call logs one "Pat n" line. The lengths sum to 40*5 + 38*2 + 30*3 +
		// 34 = 400, so pattern n must run exactly its length in a row before n+1 takes over.
		for (int i = 0; i < 400; i++)
			Game.Factory.FollowPattern();
		string[] patterns = Game.log.ToString().Split('\n').Where(line => line.StartsWith("Pat ")).ToArray();
		int[] lengths = { 40, 40, 40, 40, 40, 38, 38, 30, 30, 30, 34 };
		string[] expected = lengths.SelectMany((length, i) => Enumerable.Repeat("Pat " + (i + 1), length)).ToArray();
		Assert.Equal(expected, patterns);
	}

	[Fact]
	public void GetRandomAlternatesBelowAndAbove()
	{
		Game.Open("Play");
		// Of forty draws, even-indexed ones must take only -2 or -1, and odd-indexed ones only 1
		// or 2; Distinct also requires that both values of each pair appear.
		int[] heights = Enumerable.Range(0, 40).Select(i => Game.Factory.getRandom()).ToArray();
		Assert.Equal(new[] { -2, -1 }, heights.Where((h, i) => i % 2 == 0).Distinct().OrderBy(h => h));
		Assert.Equal(new[] { 1, 2 }, heights.Where((h, i) => i % 2 == 1).Distinct().OrderBy(h => h));
	}

	[Fact]
	public void PatternFourNeverRepeatsARampBackToBack()
	{
		Game.Open("Play");
		List<string> made = new List<string>();
		for (int i = 0; i < 200; i++)
		{
			// The name of each newest piece is recorded. Platform3 must occur at least once, and
			// neither Platform2 nor Platform3 may directly follow itself.
			Game.Factory.patternFour();
			made.Add(Game.Piece(Game.Factory.platList.length - 1).name);
		}
		Assert.Contains("Platform3(Clone)", made);
		Assert.DoesNotContain(made.Zip(made.Skip(1)), pair => pair.First == pair.Second && (pair.First == "Platform2(Clone)" || pair.First == "Platform3(Clone)"));
	}

	/// <summary>
	/// At 0.8 the piece is within one unit of the row height 0 and snaps there on a tap; at 1.5 it
	/// is farther away and stays.
	/// </summary>
	[Theory]
	[InlineData(0.8f, 0f)]
	[InlineData(1.5f, 1.5f)]
	public void ATapSnapsOnlyAPieceWithinOneOfItsNeighbour(float height, float settled)
	{
		Game.Open("Play");
		Game.MoveTo(Game.Piece(2), height);
		Vector3 point = Game.OnScreen(Game.Piece(2));
		Program.Tap(point.x, point.y);
		Program.Wait(0.5f);
		Assert.Equal(settled, Game.Piece(2).transform.position.y, 4);
	}

	/// <summary>
	/// A 4-pixel slide towards height 0 (up from -2, down from 2) snaps the piece to 0. A slide
	/// away from it flicks the piece, which then settles at 3.5 or -3.5.
	/// </summary>
	[Theory]
	[InlineData(-2f, 4f, 0f)]
	[InlineData(2f, -4f, 0f)]
	[InlineData(2f, 4f, 3.5f)]
	[InlineData(-2f, -4f, -3.5f)]
	public void ASlideSnapsTowardsTheTargetElseFlicksAndGlidesBackInView(float height, float pixels, float settled)
	{
		Game.Open("Play");
		Game.MoveTo(Game.Piece(2), height);
		Game.Swipe(Game.Piece(2), pixels);
		Program.Wait(0.7f);
		Assert.Equal(settled, Game.Piece(2).transform.position.y, 4);
	}

	/// <summary>
	/// The tap width is 1 pixel in the run and 40 in the tutorial. A release exactly that far away
	/// must count as a slide and lift the low piece to 0.
	/// </summary>
	[Theory]
	[InlineData("Play", 1)]
	[InlineData("Tutorial", 40)]
	public void AReleaseExactlyTapWidthAwayIsASlide(string button, float tapWidth)
	{
		Game.Open(button);
		Game.MoveTo(Game.Piece(2), -2);
		Game.Swipe(Game.Piece(2), tapWidth);
		Program.Wait(0.5f);
		Assert.Equal(0f, Game.Piece(2).transform.position.y, 4);
	}

	[Theory]
	[InlineData("Play")]
	[InlineData("Tutorial")]
	public void TheMouseDragsAPieceFromWhereItWasGrabbed(string button)
	{
		Game.Open(button);
		// With FingerManager destroyed and a frame passed, raw Began and Moved frames drive the
		// piece; a 32-pixel move must raise it exactly one unit from where it was grabbed.
		Object.Destroy(GameObject.Find("FingerManager"));
		Program.Wait(1 / 30f);
		GameObject piece = Game.Piece(2);
		float start = piece.transform.position.y;
		Vector3 point = Game.OnScreen(piece);
		Player.Frame(new Vector2(point.x, point.y), iPhoneTouchPhase.Began);
		Player.Frame(new Vector2(point.x, point.y + 32), iPhoneTouchPhase.Moved);
		Assert.Equal(start + 1, piece.transform.position.y, 4);
	}

	[Fact]
	public void AFrozenPieceStaysPut()
	{
		Game.Open("Play");
		// By three seconds piece 2 is expected to be frozen, so the swipe must not lift it from
		// -2.
		Program.Wait(3f);
		GameObject frozen = Game.Piece(2);
		Game.MoveTo(frozen, -2);
		Game.Swipe(frozen, 64);
		Program.Wait(0.5f);
		Assert.Equal(-2f, frozen.transform.position.y);
	}

	[Theory]
	[InlineData(-1f, false)]
	[InlineData(-2f, true)]
	public void ALandingMoreThanOneUnitDownEndsTheRun(float height, bool dies)
	{
		// Pieces 2 to 7 are all lowered by the same amount: a one-unit step down keeps state 1,
		// while a two-unit drop plays Fell and sets state 2.
		Game.Open("Play");
		for (int i = 2; i < 8; i++)
			Game.MoveTo(Game.Piece(i), height);
		Program.Wait(2f);
		Assert.Equal(dies, Game.Animation("Fell").isPlay);
		Assert.Equal(dies ? "2" : "1", Game.State);
	}

	[Fact]
	public void TheTutorialRepeatsItsSevenStepPattern()
	{
		Game.Open("Tutorial");
		TutorialFactory factory = (TutorialFactory) Game.Spawner("TutorialFactory");
		List<float> heights = new List<float>();
		// Heights are taken relative to the factory. The ninth piece repeats the second, so the
		// pattern 0,0,-2,-2,-2,-2,0 wraps after seven.
		for (int i = 0; i < 9; i++)
		{
			factory.FollowPattern();
			heights.Add(Game.Piece(factory.platList.length - 1).transform.position.y - factory.transform.position.y);
		}
		Assert.Equal(new float[] { 0, 0, -2, -2, -2, -2, 0, 0, 0 }, heights);
	}

	[Fact]
	public void TutorialTapAndSnapTestLineUpAPiece()
	{
		Game.Open("Tutorial");
		// A tap on piece 2, half a unit low, lines it up at 0; snapTest(4) should then line up
		// piece 3, the index one below its argument.
		Game.MoveTo(Game.Piece(2), -0.5f);
		Vector3 point = Game.OnScreen(Game.Piece(2));
		Program.Tap(point.x, point.y);
		Program.Wait(0.5f);
		Assert.Equal(0f, Game.Piece(2).transform.position.y, 4);
		((TutorialFactory) Game.Spawner("TutorialFactory")).snapTest(4);
		Program.Wait(0.5f);
		Assert.Equal(0f, Game.Piece(3).transform.position.y, 4);
	}

	[Fact]
	public void AnimationsPlayOnceLoopAndStop()
	{
		Game.Open("Tutorial");
		// Played once at its default rate, Cry must start at CrySeq0, show only CrySeq textures
		// and be over within fifteen frames. At 60 frames per second it must be over after a
		// single 1/30 s step.
		Game.Runner.SendMessage("OnDeath");
		Animation2D cry = Game.Animation("Cry");
		cry.PlayOnce();
		List<string> shown = new List<string>();
		for (int frame = 0; frame < 15; frame++)
		{
			Program.Wait(1 / 30f);
			shown.Add(Game.Runner.renderer.material.mainTexture.name);
		}
		Assert.False(cry.isPlay);
		Assert.Equal("CrySeq0", shown[0]);
		Assert.All(shown, texture => Assert.StartsWith("CrySeq", texture));
		cry.playFPS = 60;
		cry.PlayOnce();
		Program.Wait(1 / 30f);
		Assert.False(cry.isPlay);
		cry.PlayLoop();
		Program.Wait(0.5f);
		Assert.StartsWith("CryLoop", Game.Runner.renderer.material.mainTexture.name);
		// After StopPlay the same texture object must stay on the runner for half a second.
		cry.StopPlay();
		Program.Wait(1 / 30f);
		Texture stopped = Game.Runner.renderer.material.mainTexture;
		Program.Wait(0.5f);
		Assert.Same(stopped, Game.Runner.renderer.material.mainTexture);
		Animation2D stand = Game.Animation("Stand");
		// A sequence number of 0 must still loop through the StandLoop textures.
		stand.seqTextureNum = 0;
		stand.PlayLoop();
		Program.Wait(0.1f);
		Assert.StartsWith("StandLoop", Game.Runner.renderer.material.mainTexture.name);

		// A prefab that pairs autoRunAnimation with Animation2D must already be playing right
		// after instantiation.
		GameObject prefab = Player.Prefab("Flag");
		prefab.AddComponent<Renderer>();
		prefab.AddComponent<Animation2D>();
		prefab.AddComponent<autoRunAnimation>();
		GameObject flag = (GameObject) Object.Instantiate(prefab, new Vector3(0, 0, 0), new Quaternion());
		Assert.True(((Animation2D) flag.GetComponent("Animation2D")).isPlay);
	}

	[Fact]
	public void TheMenuRunnerStands()
	{
		Game.Launch();
		// Twenty-one seconds is past the splash screens, so the menu runner should show Stand with
		// state 0.
		Program.Wait(21f);
		Assert.Equal("Stand", Game.Showing);
		Assert.Equal("0", Game.State);
	}

	[Fact]
	public void VertDragMinePicksAnObjectOnItsMaskAndScrubsWhileHeld()
	{
		Game.Launch();
		Program.Wait(20.2f);
		GameObject target = new GameObject("Target");
		// Target is on layer 8 and the mask is 1 << 8 = 256, selecting only that layer. A touch at
		// 20,20 should hit nothing and one at 240,160 should hit Target. Moving the touch should
		// log scrubbing, and the frame after the release should reset clickedObject from 1 to 0.
		target.layer = 8;
		target.AddComponent<Collider>();
		vertDragMine picker = new GameObject("Picker").AddComponent<vertDragMine>();
		picker.mask = new LayerMask { value = 1 << 8 };
		Player.Frame(new Vector2(20, 20), iPhoneTouchPhase.Began);
		Player.Frame(new Vector2(20, 20), iPhoneTouchPhase.Ended);
		Assert.Contains("nothing was hit", Game.log.ToString());
		Player.Frame(new Vector2(240, 160), iPhoneTouchPhase.Began);
		Assert.Contains("HIT!!! on :   Target", Game.log.ToString());
		Player.Frame(new Vector2(240, 170), iPhoneTouchPhase.Moved);
		Assert.Contains("Scrubing", Game.log.ToString());
		Player.Frame(new Vector2(240, 170), iPhoneTouchPhase.Ended);
		Player.Frame();
		Assert.Contains("clickedObject set to 0 because clickedObject was 1", Game.log.ToString());
	}
}
