/*
 * Builds and feeds a row of vertically draggable platforms spaced 3 units apart in x, and decides
 * where each one eases to after a gesture. OnLevelWasLoaded fills platList with eight starting
 * platforms; after that, whenever this object's x passes 3 beyond the newest platform, Update
 * spawns the next one from a repeating seven-step height pattern, drops the oldest and freezes the
 * one at index 2. platList stays in left-to-right order at eight entries, with each platform's
 * PlatListPos equal to its index. tapped, slideUp and slideDown receive that index from a
 * platform's FingerUp and give it a goal through lerpTo.
 */
using System;
using UnityEngine;

[System.Serializable]
public class TutorialFactory : MonoBehaviour
{
	public GameObject platform1;
	public int totalPlat;
	public static Vector3 zero1 = new Vector3(0, 0, 0);
	/// <summary>
	/// x of the newest platform; each new one is placed 3 units to its right.
	/// </summary>
	public Vector3 previousPosition = new Vector3(-12, 0, 0);
	public UnityScript.Lang.Array platList;
	public int platListMaxLength = 7;
	/// <summary>
	/// Distance in world units within which a platform counts as already aligned with its goal.
	/// </summary>
	private float tapBuffer = 1f;
	private int patternLoopItr = 0;
	private int patternOuterItr = 0;
	private GameManager gameManager;
	private Vector3 flatOffset = new Vector3(0, 0, 0);
	private Vector3 upOffsetRight = new Vector3(0, 0.5f, 0);
	private Vector3 downOffsetRight = new Vector3(0, -0.5f, 0);
	private Vector3 upOffsetLeft = new Vector3(0, -0.5f, 0);
	private Vector3 downOffsetLeft = new Vector3(0, 0.5f, 0);

	public void OnLevelWasLoaded(int level)
	{
		platList = new UnityScript.Lang.Array();
		totalPlat = 0;
		initPlatforms();
		GameObject gameManagerLink = GameObject.Find("GameManager");
		gameManager = (GameManager) gameManagerLink.GetComponent("GameManager");
		// Seeds Random with whole seconds since startup, so 2.7 becomes 2.
		UnityEngine.Random.seed = (int) Time.time;
	}


	public void initPlatforms()
	{
		Debug.Log(platListMaxLength);
		GameObject clone = null;
		// The bound is inclusive, giving eight platforms at x -12, -9, …, 9; indices 2 to 4 sit 2
		// units lower.
		for (int i = 0; i <= platListMaxLength; i++)
		{
			if ((i == 2) || (i == 3) || (i == 4))
			{
				Vector3 middleOffset = new Vector3(0, -2f, 0);
				clone = (GameObject) Instantiate(platform1, previousPosition + middleOffset, transform.rotation);
				clone.SendMessage("setPlatListPos", i);
				this.addPlat(clone);
			}
			else
			{
				clone = (GameObject) Instantiate(platform1, previousPosition, transform.rotation);
				clone.SendMessage("setPlatListPos", i);
				this.addPlat(clone);
			}
			previousPosition.x = previousPosition.x + 3;
		}
		// Steps back so previousPosition.x is 9, the newest platform's x, rather than 12.
		previousPosition.x = previousPosition.x - 3;
	}

	public void Update()
	{

		// With the newest at x 9 this fires once x passes 12; each spawn moves previousPosition by
		// 3, so the next needs x past 15.
		if (transform.position.x > previousPosition.x + 3)
		{
			FollowPattern();
			// Runs after the spawn and deletion, so index 2 is the third platform of the trimmed
			// eight-entry list.
			TurnMovementOff(2);
		}
	}

	public void addPlatFromPattern(PlatTypePos platTypePos)
	{
		GameObject clone = null;
		Vector3 spawnPosition = new Vector3(previousPosition.x + 3, transform.position.y + platTypePos.height, 0);
		clone = (GameObject) Instantiate(platTypePos.type, spawnPosition, transform.rotation);
		TutorialClickDragSnap daClone = (TutorialClickDragSnap) clone.GetComponent("TutorialClickDragSnap");
		previousPosition.x = previousPosition.x + 3;
		// Plain platforms get zero offsets, so their goal is simply the previous platform's y.
		if (platTypePos.type == platform1)
		{
			daClone.setGoalRight(flatOffset);
			daClone.setGoalLeft(flatOffset);
		}
		// The clone first sits at index 8; once DeletePlatform drops the head it is at index 7,
		// matching this value.
		daClone.setPlatListPos(platListMaxLength);
		platList.Add(clone);
		totalPlat = totalPlat + 1;
		GameManager.instance.platformTraveled();
		DeletePlatform();
	}

	public void snapTest(int platNum)
	{
		GameObject platform1 = null;
		GameObject platform2 = null;
		float daGoal;
		TutorialClickDragSnap platform1Script = null;
		TutorialClickDragSnap platform2Script = null;
		// Aligns the platform before index platNum with the one before that, so platNum must be at
		// least 2.
		platform1 = (platList[platNum - 1] as GameObject);
		if (platform1)
		{
			platform1Script = (TutorialClickDragSnap) platform1.GetComponent("TutorialClickDragSnap");
			platform2 = (platList[platNum - 2] as GameObject);
			if (platform2.GetComponent("TutorialClickDragSnap"))
			{
				platform2Script = (TutorialClickDragSnap) platform2.GetComponent("TutorialClickDragSnap");
				daGoal = platform2.transform.position.y + platform2Script.goalPosRight - platform1Script.goalPosLeft;
				platform1Script.lerpTo(daGoal);
			}
		}

	}

	public void tapped(int platNum) //Tap To lock the platform
	{
		// Index 0 has no platform before it to align with.
		if (platNum < 1)
		{ return; }

		GameObject platform1 = null;
		GameObject platform2 = null;
		float daGoal;
		TutorialClickDragSnap platform1Script = null;
		TutorialClickDragSnap platform2Script = null;
		platform1 = (platList[platNum] as GameObject);
		if (platform1)
		{
			platform1Script = (TutorialClickDragSnap) platform1.GetComponent("TutorialClickDragSnap");
			platform2 = (platList[platNum - 1] as GameObject);
			if (platform2.GetComponent("TutorialClickDragSnap"))
			{
				platform2Script = (TutorialClickDragSnap) platform2.GetComponent("TutorialClickDragSnap");
				// With zero offsets, previous at -2 and this at -1.4, the gap of 0.6 is inside
				// tapBuffer and the platform eases to -2; at 0.5 the gap of 2.5 is too wide and
				// nothing happens.
				daGoal = platform2.transform.position.y + platform2Script.goalPosRight - platform1Script.goalPosLeft;
				//check if the platform is in range and lock it if it is
				if (platform1.transform.position.y + platform2Script.goalPosLeft >= daGoal - tapBuffer &&
					platform1.transform.position.y + platform2Script.goalPosLeft <= daGoal + tapBuffer)
				{
					platform1Script.lerpTo(daGoal);
				}
			}
		}
	}

	public void slideUp(int platNum) //get a plat behind you and slosh it up once
	{
		if (platNum < 1)
		{ return; }

		GameObject platform1 = null;
		GameObject platform2 = null;
		float daGoal;
		TutorialClickDragSnap platform1Script = null;
		TutorialClickDragSnap platform2Script = null;
		platform1 = (platList[platNum] as GameObject);
		if (platform1)
		{
			platform1Script = (TutorialClickDragSnap) platform1.GetComponent("TutorialClickDragSnap");
			platform2 = (platList[platNum - 1] as GameObject);
			if (platform2.GetComponent("TutorialClickDragSnap"))
			{
				platform2Script = (TutorialClickDragSnap) platform2.GetComponent("TutorialClickDragSnap");
				daGoal = platform2.transform.position.y + platform2Script.goalPosRight - platform1Script.goalPosLeft;
				//check if the platform is in range and lock it if it is
				if (platform1.transform.position.y + platform2Script.goalPosLeft >= daGoal - tapBuffer &&
					platform1.transform.position.y + platform2Script.goalPosLeft <= daGoal + tapBuffer)
				{
					platform1Script.lerpTo(daGoal);
					return;
				}
				// Outside the tolerance, a goal more than 1 above where the press began is taken
				// directly, otherwise the platform rises by flickAmount: pressed at -5 with goal 0
				// it eases to 0, with goal -5.5 it flicks up 4.
				if ((platform1Script.originalLeftCorner + tapBuffer < daGoal) && !(daGoal < platform1Script.originalLeftCorner))
				{
					platform1Script.lerpTo(daGoal);
				}
				else
				{
					platform1Script.FlickUp();
				}
			}
		}
	}

	public void slideDown(int platNum) //get a plat behind you and slosh it Down once
	{
		if (platNum < 1)
		{ return; }

		GameObject platform1 = null;
		GameObject platform2 = null;
		float daGoal;
		TutorialClickDragSnap platform1Script = null;
		TutorialClickDragSnap platform2Script = null;
		platform1 = (platList[platNum] as GameObject);
		if (platform1)
		{
			platform1Script = (TutorialClickDragSnap) platform1.GetComponent("TutorialClickDragSnap");
			platform2 = (platList[platNum - 1] as GameObject);
			if (platform2.GetComponent("TutorialClickDragSnap"))
			{
				platform2Script = (TutorialClickDragSnap) platform2.GetComponent("TutorialClickDragSnap");
				daGoal = platform2.transform.position.y + platform2Script.goalPosRight - platform1Script.goalPosLeft;
				//check if the platform is in range and lock it if it is
				if (platform1.transform.position.y + platform2Script.goalPosLeft >= daGoal - tapBuffer &&
					platform1.transform.position.y + platform2Script.goalPosLeft <= daGoal + tapBuffer)
				{
					platform1Script.lerpTo(daGoal);
					return;
				}
				// Mirror of slideUp: a goal more than 1 below where the press began is taken
				// directly, otherwise the platform drops by flickAmount.
				if ((platform1Script.originalLeftCorner - tapBuffer > daGoal) && !(daGoal > platform1Script.originalLeftCorner))
				{
					platform1Script.lerpTo(daGoal);
				}
				else
				{
					platform1Script.FlickDown();
				}
			}
		}
	}

	public int returnTraveledPlats()
	{
		// Leaves out the eight platforms from initPlatforms: after three spawns totalPlat is 11
		// and this returns 3.
		return totalPlat - 8;
	}




	public void TurnMovementOff(int placement)
	{
		GameObject gameobject = null;
		// Needs more than seven entries, which holds once initPlatforms has run.
		if (platList.length > platListMaxLength)
		{
			gameobject = (GameObject) platList[placement];
			TutorialClickDragSnap platform = (TutorialClickDragSnap) gameobject.GetComponent("TutorialClickDragSnap");
			if (platform) { platform.StopMovement(); }
		}
	}

	public void DeletePlatform()
	{
		if (platList.length > platListMaxLength)
		{
			// After the head is removed, the loop runs over indices 0 to 6 and moves each of those
			// platforms down one index; the new last one at index 7 already holds 7.
			Destroy((UnityEngine.Object) platList[0]);
			platList.RemoveAt(0);
			GameObject platform1 = null;
			for (int i = 0; i < platListMaxLength; i++)
			{
				platform1 = (platList[i] as GameObject);
				TutorialClickDragSnap platform1Script = (TutorialClickDragSnap) platform1.GetComponent("TutorialClickDragSnap");
				platform1Script.decrimentPlatListPos();
			}
		}
	}

	public void addPlat(GameObject clone)
	{
		// Called by initPlatforms; addPlatFromPattern adds and counts its clones itself.
		totalPlat = totalPlat + 1;
		platList.Add(clone);
	}

	public void FollowPattern()
	{
		//Use the Platform Types and Positions
		patternOne();
	}

	public void patternOld()
	{
		// Places seven plain platforms from previousPosition and leaves previousPosition.x 3
		// beyond the last of them.
		GameObject clone = null;
		for (int i = 0; i < platListMaxLength; i++)
		{
			clone = (GameObject) Instantiate(platform1, previousPosition, transform.rotation);
			clone.SendMessage("setPlatListPos", i);
			this.addPlat(clone);
			previousPosition.x = previousPosition.x + 3;
		}
	}

	public void patternOne()
	{
		// One platform per call, with heights relative to this object's y cycling 0, 0, -2, -2,
		// -2, -2, 0.
		PlatTypePos addPlat = new PlatTypePos();
		if (patternLoopItr == 0)
		{
			addPlat.type = platform1;
			addPlat.height = 0f;
			addPlatFromPattern(addPlat);
			patternLoopItr = patternLoopItr + 1;
		}

		else if (patternLoopItr == 1)
		{
			addPlat.type = platform1;
			addPlat.height = 0f;
			addPlatFromPattern(addPlat);
			patternLoopItr = patternLoopItr + 1;
		}
		else if (patternLoopItr == 2)
		{
			addPlat.type = platform1;
			addPlat.height = -2f;
			addPlatFromPattern(addPlat);
			patternLoopItr = patternLoopItr + 1;
		}
		else if (patternLoopItr == 3)
		{
			addPlat.type = platform1;
			addPlat.height = -2f;
			addPlatFromPattern(addPlat);
			patternLoopItr = patternLoopItr + 1;
		}
		else if (patternLoopItr == 4)
		{
			addPlat.type = platform1;
			addPlat.height = -2f;
			addPlatFromPattern(addPlat);
			patternLoopItr = patternLoopItr + 1;
		}
		else if (patternLoopItr == 5)
		{
			addPlat.type = platform1;
			addPlat.height = -2f;
			addPlatFromPattern(addPlat);
			patternLoopItr = patternLoopItr + 1;
		}
		else if (patternLoopItr == 6)
		{
			addPlat.type = platform1;
			addPlat.height = 0f;
			addPlatFromPattern(addPlat);
			patternLoopItr = patternLoopItr + 1;
		}
		// At 7 the step counter wraps back to 0 for the next call.
		if (patternLoopItr == 7)
		{
			patternLoopItr = 0;
		}
	}
}
