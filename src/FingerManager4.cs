using UnityEngine;

[System.Serializable]
public class Finger {
	public iPhoneTouch touch;
	public bool moved;
	public UnityScript.Lang.Array colliders; //a place to put hit collider(s)
	
	public Finger() {
		moved = false;
		colliders = new UnityScript.Lang.Array();
	}
	
	public void Main () {}
}

[System.Serializable]
public class FingerManager4 : MonoBehaviour
{
	public UnityScript.Lang.Array fingers = new UnityScript.Lang.Array(); //array of Finger objects
	
	public Vector3 screenSpace; //screen position of game object when “picked up”
	public Vector3 offset; //world object offset from finger during clickdrag.
	
	public bool scrubbing = false; //flag used to lock in on one scrub
	private GameObject obj;
	private clickDragSnap aclickDragSnap; //script attached to object w/click-drag support
	public int lastTouchCount; //keep track of how many fingers were touching the screen last frame
	
	public void Start () {
		lastTouchCount = 0;
		scrubbing = false;
		// With multi-touch off only one touch is reported, which GetTouch2 relies on.
		iPhoneInput.multiTouchEnabled = false;
	}
	
	public void Update () {
		GetTouch2();
	}
	
	private void updateMouse () {
		if (Input.GetMouseButton(0)) //button held
		{
			RaycastHit hit;
			Ray TouchRay = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			// Stays locked on the first object hit until the button is released, even if the
			// pointer leaves it.
			if (scrubbing) //locked in on an object
			{
				aclickDragSnap.FingerDrag();
			}
			else if (Physics.Raycast(TouchRay, out hit, Mathf.Infinity)) //not scrubbing, find an object to scrub
			{
				obj = hit.collider.gameObject;
				aclickDragSnap = obj.GetComponent("clickDragSnap") as clickDragSnap;
				aclickDragSnap.FingerBegin();
				scrubbing = true;
			}
			else aclickDragSnap = null; //pressed off every object
		}
		else //button is up
		{
			scrubbing = false;
		}
		// By the release frame scrubbing is already cleared; FingerUp still goes to the last
		// locked object.
		if (Input.GetMouseButtonUp(0) && aclickDragSnap) //button just came up
			aclickDragSnap.FingerUp();
	}
	
	private void updateTouch () {
		int touchCount = iPhoneInput.touchCount;
		Debug.Log(touchCount);
		if (touchCount > 2) touchCount = 2; //ignore thumbs. hopefully.
		// Returns before lastTouchCount is updated, so it keeps the last non-zero count.
		if (touchCount == 0) return; //ignore zero fingers. it happens sometimes.
		lastTouchCount = touchCount;
		
		RaycastHit hit;
		Ray TouchRay;
		iPhoneTouch touch;
		
		for (int i = 0; i < touchCount; i++) //do we have any fingers to update?
		{
			touch = iPhoneInput.GetTouch(i);
			
			TouchRay = Camera.main.ScreenPointToRay(touch.position);
			
			// Each phase raycasts again, so drag and release reach only an object still under the
			// finger.
			if (touch.phase == iPhoneTouchPhase.Began)
			{
				TouchRay = Camera.main.ScreenPointToRay(touch.position);
				if (Physics.Raycast(TouchRay, out hit, Mathf.Infinity))
				{
					aclickDragSnap = hit.collider.gameObject.GetComponent("clickDragSnap") as clickDragSnap;
					aclickDragSnap.FingerBegin();
				}
			}
			else if (touch.phase == iPhoneTouchPhase.Moved)
			{
				TouchRay = Camera.main.ScreenPointToRay(touch.position);
				if (Physics.Raycast(TouchRay, out hit, Mathf.Infinity))
				{
					aclickDragSnap = hit.collider.gameObject.GetComponent("clickDragSnap") as clickDragSnap;
					aclickDragSnap.FingerDrag();
				}
			}
			else if (touch.phase == iPhoneTouchPhase.Ended ||
			         touch.phase == iPhoneTouchPhase.Canceled)
			{
				if (Physics.Raycast(TouchRay, out hit, Mathf.Infinity))
				{
					aclickDragSnap = hit.collider.gameObject.GetComponent("clickDragSnap") as clickDragSnap;
					aclickDragSnap.FingerUp();
				}
			}
		}
	}
	
	private void GetTouch2 () {
		int touchCount = iPhoneInput.touchCount;
		Debug.Log(touchCount);
		
		RaycastHit hit;
		Ray TouchRay;
		
		// Any other count, including two or more fingers, is ignored for the frame.
		if (touchCount == 1) { // ensure single touch to trigger the button
			iPhoneTouch touch = iPhoneInput.GetTouch(0); // reference the first touch
			
			if (touch.phase == iPhoneTouchPhase.Began) {
				TouchRay = Camera.main.ScreenPointToRay(touch.position);
				aclickDragSnap = null;
				// Every collider the ray can hit needs a clickDragSnap component.
				if (Physics.Raycast(TouchRay, out hit, Mathf.Infinity)) {
					aclickDragSnap = hit.collider.gameObject.GetComponent("clickDragSnap") as clickDragSnap;
					aclickDragSnap.FingerBegin();
				}
			}
			else if (touch.phase == iPhoneTouchPhase.Moved) {
				if (aclickDragSnap) aclickDragSnap.FingerDrag();
			}
			else if (touch.phase == iPhoneTouchPhase.Ended || touch.phase == iPhoneTouchPhase.Canceled) {
				if (aclickDragSnap) aclickDragSnap.FingerUp();
			}
		}
	}
	
	public void Main () {}
}
