/*
 * Moves a platform only along y, either under the pointer or by easing toward a goal height.
 * FingerBegin records where a press started, FingerDrag eases the platform after the pointer, and
 * FingerUp sorts the gesture and passes PlatListPos to the TutorialFactory on PlatformSpawner,
 * which answers by calling lerpTo. Update then runs lerp each frame until the platform is within
 * 0.1 of its goal, after which SpringToVisible may set a new goal. StopMovement clears canMove,
 * which halts both drags and any easing under way.
 */
using System;
using UnityEngine;

[System.Serializable]
public class TutorialClickDragSnap : MonoBehaviour
{
	public Vector3 screenSpace;
	public Vector3 offset;
	public bool canMove = true;
	/// <summary>
	/// Only the y of the vector given to setGoalLeft or setGoalRight is kept; the factory adds the
	/// previous platform's right value and subtracts this one's left value to get the height to
	/// ease to.
	/// </summary>
	public float goalPosLeft;
	public float goalPosRight;
	public bool scrubbing = false;
	public int originalY;
	private int tapWidth = 40;
	private float smooth = 15.0f;
	private TutorialFactory factory;
	/// <summary>
	/// Index of this platform in the factory's list; the factory keeps the two equal as platforms
	/// are added and removed.
	/// </summary>
	public int PlatListPos;
	public float flickAmount = 4;
	private float springOffset = 3.5f;
	private bool isLerping;
	private float lerpGoal;
	/// <summary>
	/// Position y plus goalPosLeft when a press began; the factory's slideUp and slideDown measure
	/// from it.
	/// </summary>
	public float originalLeftCorner = 0;

	public void Start()
	{
		GameObject factoryClass = GameObject.Find("PlatformSpawner");
		factory = (TutorialFactory) factoryClass.GetComponent("TutorialFactory");
		isLerping = false;
		originalLeftCorner = 0;
	}

	public void setGoalRight(Vector3 goal)
	{
		goalPosRight = goal.y;
	}

	public void setGoalLeft(Vector3 goal)
	{
		goalPosLeft = goal.y;
	}

	public float returnGoalRight()
	{
		return goalPosRight;
	}

	public float returnGoalLeft()
	{
		return goalPosLeft;
	}

	public void SnapTo(float goal)
	{
		Vector3 yVal = transform.position;
		yVal.y = goal + goalPosLeft;
		transform.position = yVal;
	}


	public void PrintID()
	{
		Debug.Log(this.GetInstanceID());
	}


	public void PrintName()
	{
	}



	public void setPlatListPos(int num)
	{
		PlatListPos = num;
	}

	public void decrimentPlatListPos()
	{
		PlatListPos = PlatListPos - 1;
	}

	public void StopMovement()
	{
		canMove = false;
	}

	public void OnMouseDown()
	{
		if (canMove)
		{
			screenSpace = Camera.main.WorldToScreenPoint(transform.position);
			offset = transform.position - Camera.main.ScreenToWorldPoint(
				   new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z));
			scrubbing = true;
		}
	}

	public void OnMouseDrag()
	{
		if (canMove)
		{
			Vector3 curScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z);
			Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenSpace) + offset;
			Vector3 yVal = transform.position;
			yVal.y = curPosition.y;
			transform.position = yVal;
		}
		else
		{
			scrubbing = false;
		}
	}

	public void OnMouseUp()
	{
		scrubbing = false;
	}

	public void Update()
	{
		// Once StopMovement runs, easing is frozen rather than finished, so a platform stopped
		// mid-lerp stays where it is.
		if (isLerping && canMove)
		{
			lerp();
		}
	}

	public void FingerBegin()
	{
		if (canMove)
		{
			screenSpace = Camera.main.WorldToScreenPoint(transform.position);
			offset = transform.position - Camera.main.ScreenToWorldPoint(
				   new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z));
			scrubbing = true;
			originalY = (int) (Input.mousePosition.y);
			originalLeftCorner = this.transform.position.y + this.goalPosLeft;

		}
	}

	public void FingerDrag()
	{
		if (canMove)
		{
			Vector3 curScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z);
			Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenSpace) + offset;
			// Covers only part of the gap each frame: at 60 fps the factor is about 0.0167 × 15 =
			// 0.25, so a quarter of the distance.
			curPosition = Vector3.Lerp(transform.position, curPosition, Time.deltaTime * smooth);
			Vector3 yVal = transform.position;
			yVal.y = curPosition.y;
			transform.position = yVal;
		}
		else
		{
			scrubbing = false;
		}
	}

	public void FingerUp()
	{
		// A release within 40 pixels of the start either way is a tap; moving the finger down 40 or
		// more slides down, up 40 or more slides up.
		if (originalY - Input.mousePosition.y < tapWidth && originalY - Input.mousePosition.y > tapWidth * -1)
		{
			factory.tapped(PlatListPos);
		}
		else if (originalY - Input.mousePosition.y >= tapWidth)
		{
			factory.slideDown(PlatListPos);
		}
		else if (originalY - Input.mousePosition.y <= tapWidth * -1)
		{
			factory.slideUp(PlatListPos);
		}
		scrubbing = false;
	}

	public void FlickUp()
	{
		float Goal = this.transform.position.y + flickAmount;
		lerpTo(Goal);
	}

	public void FlickDown()
	{
		float Goal = this.transform.position.y - flickAmount;
		lerpTo(Goal);
	}

	/// <summary>
	/// Keeps the platform within 3.5 of the factory's y: with the factory at 0, a platform at 5
	/// gets goal 3.5 and one at -6 gets goal -3.5.
	/// </summary>
	public void SpringToVisible()
	{
		float factoryGoal = factory.transform.position.y + springOffset;
		if (this.transform.position.y > factoryGoal)
		{
			lerpTo(factoryGoal);
		}

		factoryGoal = factory.transform.position.y - springOffset;
		if (this.transform.position.y < factoryGoal)
		{
			lerpTo(factoryGoal);
		}
	}

	public void lerpTo(float goal)
	{
		isLerping = true;
		lerpGoal = goal;
	}

	public void lerp()
	{
		Vector3 destination = new Vector3(transform.position.x, lerpGoal, 0);
		Vector3 intermediaryDestination = Vector3.Lerp(transform.position, destination, Time.deltaTime * smooth);
		Vector3 yVal = transform.position;
		yVal.y = intermediaryDestination.y;
		transform.position = yVal;
		// Within 0.1 the platform is set exactly on the goal and SpringToVisible runs; if it sets
		// no new goal, easing ends here.
		if (intermediaryDestination.y <= lerpGoal + 0.1f && intermediaryDestination.y >= lerpGoal - 0.1f)
		{
			isLerping = false;
			Vector3 finYVal = transform.position;
			finYVal.y = lerpGoal;
			transform.position = finYVal;
			this.SpringToVisible();
		}
	}
}
