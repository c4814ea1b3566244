/*
 * Turns touches into gestures on TutorialClickDragSnap platforms. Each frame Update calls
 * GetTouch2: a touch that begins over a collider picks that platform and calls its FingerBegin,
 * and later Moved and Ended or Canceled phases send FingerDrag and FingerUp to that same platform
 * even after the finger has left it. updateMouse and updateTouch are other routes to the same
 * three calls, one for a mouse button and one for touches that raycast again in every phase.
 */
using System;
using UnityEngine;

[System.Serializable]
public class TutorialFingermanager : MonoBehaviour
{
	public UnityScript.Lang.Array fingers = new UnityScript.Lang.Array();
	public Vector3 screenSpace;
	public Vector3 offset;
	public bool scrubbing = false;
	private GameObject obj;
	private TutorialClickDragSnap aTutorialClickDragSnap;
	public int lastTouchCount;


	public void Start()
	{
		lastTouchCount = 0;
		scrubbing = false;
		iPhoneInput.multiTouchEnabled = false;
	}

	public void Update()
	{
		GetTouch2();
	}

	/// <summary>
	/// Mouse path for testing in the editor; a press that hits no collider drives no platform.
	/// </summary>
	void updateMouse()
	{
		if (Input.GetMouseButton(0))
		{
			RaycastHit hit = new RaycastHit();
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			// Once a press has picked a platform, later held frames drag it without raycasting
			// again.
			if (scrubbing)
			{
				aTutorialClickDragSnap.FingerDrag();
			}
			else if (Physics.Raycast(ray, out hit, Mathf.Infinity))
			{
				obj = hit.collider.gameObject;
				aTutorialClickDragSnap = (TutorialClickDragSnap) obj.GetComponent("TutorialClickDragSnap");
				aTutorialClickDragSnap.FingerBegin();
				scrubbing = true;
			}
			else
			{
				aTutorialClickDragSnap = null;
			}
		}
		else
		{
			scrubbing = false;
		}
		// GetMouseButton is false on the release frame, so scrubbing has just been cleared, but
		// the last target still receives FingerUp.
		if (Input.GetMouseButtonUp(0) && aTutorialClickDragSnap)
		{
			aTutorialClickDragSnap.FingerUp();
		}
	}

	void updateTouch()
	{
		int touches = iPhoneInput.touchCount;
		Debug.Log(touches);
		// Handles at most two touches and logs the raw count every frame.
		if (touches > 2)
		{
			touches = 2;
		}
		if (touches == 0)
		{
			return;
		}
		lastTouchCount = touches;
		RaycastHit hit = new RaycastHit();
		Ray ray = new Ray();
		iPhoneTouch touch = new iPhoneTouch();
		for (int i = 0; i < touches; i++)
		{
			touch = iPhoneInput.GetTouch(i);
			// Ended and Canceled reuse this ray, so the release goes to whatever platform lies
			// under the finger's final position.
			ray = Camera.main.ScreenPointToRay(touch.position);
			if (touch.phase == iPhoneTouchPhase.Began)
			{
				ray = Camera.main.ScreenPointToRay(touch.position);

				if (Physics.Raycast(ray, out hit, Mathf.Infinity))
				{
					aTutorialClickDragSnap = (TutorialClickDragSnap) hit.collider.gameObject.GetComponent("TutorialClickDragSnap");
					aTutorialClickDragSnap.FingerBegin();
				}
			}
			else if (touch.phase == iPhoneTouchPhase.Moved)
			{
				ray = Camera.main.ScreenPointToRay(touch.position);
				if (Physics.Raycast(ray, out hit, Mathf.Infinity))
				{
					aTutorialClickDragSnap = (TutorialClickDragSnap) hit.collider.gameObject.GetComponent("TutorialClickDragSnap");
					aTutorialClickDragSnap.FingerDrag();
				}
			}
			else if (touch.phase == iPhoneTouchPhase.Ended || touch.phase == iPhoneTouchPhase.Canceled)
			{
				if (Physics.Raycast(ray, out hit, Mathf.Infinity))
				{
					aTutorialClickDragSnap = (TutorialClickDragSnap) hit.collider.gameObject.GetComponent("TutorialClickDragSnap");
					aTutorialClickDragSnap.FingerUp();
				}
			}
		}
	}

	void GetTouch2()
	{
		int touches = iPhoneInput.touchCount;
		// Three or more touches collapse to one, so only the first is read; with exactly two, both
		// share the single cached target.
		if (touches > 2)
		{
			touches = 1;
		}
		RaycastHit hit = new RaycastHit();
		Ray ray = new Ray();
		for (int i = 0; i < touches; i++)
		{
			iPhoneTouch touch = iPhoneInput.GetTouch(i);
			if (touch.phase == iPhoneTouchPhase.Began)
			{
				ray = Camera.main.ScreenPointToRay(touch.position);
				// Cleared first so that a touch starting over nothing leaves later drags and
				// releases with no target.
				aTutorialClickDragSnap = null;

				if (Physics.Raycast(ray, out hit, Mathf.Infinity))
				{
					aTutorialClickDragSnap = (TutorialClickDragSnap) hit.collider.gameObject.GetComponent("TutorialClickDragSnap");
					aTutorialClickDragSnap.FingerBegin();
				}
			}
			else if (touch.phase == iPhoneTouchPhase.Moved)
			{
				if (aTutorialClickDragSnap)
				{
					aTutorialClickDragSnap.FingerDrag();
				}
			}
			else if (touch.phase == iPhoneTouchPhase.Ended || touch.phase == iPhoneTouchPhase.Canceled)
			{
				if (aTutorialClickDragSnap)
				{
					aTutorialClickDragSnap.FingerUp();
				}
			}
		}
	}

}
