/*
 * Lets a platform be dragged vertically by mouse or finger, then reports the release to a
 * platformFactory3 by list index. A near-stationary release counts as a tap; otherwise it slides
 * the platform up or down. Only y ever changes, and canMove gates both dragging and easing. lerpTo
 * sets a target that Update eases toward each frame. On arrival, SpringToVisible may set a new
 * target within springOffset of the factory's y, so moves can chain until the platform is in
 * range.
 */
using UnityEngine;

[System.Serializable]
public class clickDragSnap : MonoBehaviour{

	public Vector3 screenSpace;
	public Vector3 offset;
	
	public bool canMove = true;

	public float goalPosLeft;
	public float goalPosRight;
	public bool scrubbing = false;
	
	public int originalY;
	/// <summary>
	/// Pixel threshold; with 1, a tap needs less than one pixel of vertical travel.
	/// </summary>
	int tapWidth = 1;
	
	/// <summary>
	/// Lerp fraction per second; at 60 fps, 1/60 × 15 = 0.25 of the remaining distance moves each
	/// frame.
	/// </summary>
	float smooth = 15f;
	
	public platformFactory3 factory;
	public int PlatListPos;
	
	public float flickAmount = 4f;
	/// <summary>
	/// Distance above or below the factory's y that the platform may rest at.
	/// </summary>
	float springOffset = 3.5f;
	
	bool isLerping = false;
	float lerpGoal;
	
	public float originalLeftCorner = 0;
	
	public void Start() {
		isLerping = false;
		originalLeftCorner = 0;
	}
	
	public void setGoalRight(Vector3 goal) {
		
		goalPosRight = goal.y;
	}
	
	public void setGoalLeft(Vector3 goal) {
		goalPosLeft = goal.y;
	}
	
	public float returnGoalRight() {
		return goalPosRight;
	}
	
	public float returnGoalLeft() {
		return goalPosLeft;
	}
	
	public void SnapTo(float goal) {
		
		// goal is relative to goalPosLeft; for example, goalPosLeft 2 and goal 3 put y at 5.
		goal = goal + goalPosLeft;
		
		Vector3 temp = transform.position;
	
		temp.y = goal;
		transform.position = temp;
	}
	
	public void PrintID() {
		
		Debug.Log(GetInstanceID());
	}
	
	public void PrintName() {
	}
	
	public void setPlatListPos(int num) {
		
		PlatListPos = num;
	}
	
	public void decrimentPlatListPos() {
		
		PlatListPos = PlatListPos - 1;
	}
	
	
	public void StopMovement() {
		
		canMove = false;
	}
	
	//Mouse Down
	
	public void OnMouseDown () {
		if (canMove) {
			// Keeps the object's screen depth, so the cursor maps onto the object's plane.
			screenSpace = Camera.main.WorldToScreenPoint(transform.position);
			// Stores the grab offset, so the object keeps its position relative to the pointer
			// instead of jumping to it.
			offset = transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z));
			scrubbing = true;
		}
	}
	
	//Mouse Drag
	
	public void OnMouseDrag() {
		
		if(canMove) {
			Vector3 newScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z);
			Vector3 newPosition = Camera.main.ScreenToWorldPoint(newScreenSpace) + offset;
			
			Vector3 tempPosition = transform.position;
			
			// Only y follows the pointer; x and z stay fixed.
			tempPosition.y = newPosition.y;
			transform.position = tempPosition;
		}
		
		else scrubbing = false;
	
	}
	
	// mouse up
	
	public void OnMouseUp () {
		scrubbing = false;
	}
	
	public void Update () {
		if (isLerping && canMove) lerp();
	}
	
	
	//touch function
	public void FingerBegin() {
		
		if (canMove) {
			screenSpace = Camera.main.WorldToScreenPoint(transform.position);
			offset = transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z));
			scrubbing = true;
			
			// Press height in screen pixels, compared in FingerUp; the cast drops fractions.
			originalY = (int)Input.mousePosition.y;
			originalLeftCorner = transform.position.y + goalPosLeft;
		}
	}
	
	
	
	public void FingerDrag() {
		if (canMove) {
			Vector3 newScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z);
			Vector3 newPosition = Camera.main.ScreenToWorldPoint(newScreenSpace) + offset;
			
			// Eases toward the finger, unlike OnMouseDrag, which jumps directly.
			Vector3 lerpPosition = Vector3.Lerp(transform.position, newPosition, Time.deltaTime * smooth);
			
			Vector3 tempPosition = transform.position;
			
			tempPosition.y = lerpPosition.y;
			transform.position = tempPosition;
		}
		else scrubbing = false;
		
	}
	
	//when you lift your finger
	public void FingerUp() {
		//true if stationary up/down
		if (originalY - Input.mousePosition.y < tapWidth && originalY - Input.mousePosition.y > tapWidth * -1) {
			// The difference is press y minus release y, and screen y grows upward. A press at 300
			// released at 250 gives 50, calling slideDown; a negative result at least tapWidth in
			// size calls slideUp.
			factory.tapped(PlatListPos);
		}
		
		//slide platform off screen
		else if (originalY - Input.mousePosition.y >= tapWidth) factory.slideDown(PlatListPos);
		
		else if(originalY - Input.mousePosition.y <= tapWidth * -1) factory.slideUp(PlatListPos);
		
		scrubbing = false;
	}
	
	public void FlickUp() {
		// Only sets a target; Update moves the platform over later frames.
		float newPosition = transform.position.y + flickAmount;
		lerpTo(newPosition);
	}
	
	
	public void FlickDown() {
		float newPosition = transform.position.y - flickAmount;
		lerpTo(newPosition);
	}
	
	//if we are below the actual active platform by the margin, slide until back to the top, and vice versa
	public void SpringToVisible() {
		
		// Upper limit; when exceeded, eases back down to it.
		float goal = factory.transform.position.y + springOffset;
		
		if (transform.position.y > goal) lerpTo(goal);
		
		// Lower limit; at most one of the two checks can fire.
		goal = factory.transform.position.y - springOffset;
		if (transform.position.y < goal) lerpTo(goal);
	}
	
	public void lerpTo(float goal) {
		// Motion happens in Update, and only while canMove is true.
		isLerping = true;
		lerpGoal = goal;
		
	}
	
	public void lerp() {
		// z is set to 0 but never copied back, so z is unaffected.
		Vector3 newPosition = new Vector3(transform.position.x, lerpGoal,
			0);
		Vector3 lerpPosition = Vector3.Lerp(transform.position, newPosition,
			Time.deltaTime * smooth);
			
		Vector3 tempPosition = transform.position;
		
		
		tempPosition.y = lerpPosition.y;
		transform.position = tempPosition;
		
		//leave lerping
		if (lerpPosition.y <= lerpGoal + .1f
			&& lerpPosition.y >= lerpGoal - .1f) {
			// Lerp only approaches the target, so within 0.1 it stops and snaps exactly.
			isLerping = false;
			tempPosition.y = lerpGoal;
			transform.position = tempPosition;
			
			// If the factory is at y 0 and a flick ends at 8, this starts a new ease back to 3.5.
			SpringToVisible();
		}
	}
	
}
