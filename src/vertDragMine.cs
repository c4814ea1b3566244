/*
 * While the left mouse button is held, logs the mouse position and axis deltas each frame. On the
 * Fire1 press frame it casts a ray from the main camera up to 100 units against mask; on a hit it
 * sets clickedObject to 1 and stores the hit object's position. While clickedObject is set, held
 * frames only log.
 */
using UnityEngine;

[System.Serializable]
public class vertDragMine : MonoBehaviour {
	
	private int clickedObject = 0;
	private Vector3 lastMousePosition;
	
	public LayerMask mask;
	
	public void Update() {
		// True while the button is held; on release the else branch clears clickedObject.
		if (Input.GetMouseButton(0))
		{
			Vector3 mp = Input.mousePosition;
			Ray ray = Camera.main.ScreenPointToRay(mp);
			RaycastHit hit;
			Debug.Log("Input.mousePosition = " + mp);
			Debug.Log("Input mousePositionx = " + Input.GetAxis("Mouse X"));
			Debug.Log("Input mousePositiony = " + Input.GetAxis("Mouse Y"));
			
			mp.y = Input.GetAxis("Mouse Y");
			
			if (clickedObject == 1)
			{
				Debug.Log("Scrubing");
			}
			else
			{
				if (Input.GetButtonDown("Fire1"))
				{
					Debug.Log("FIRE PRESSED!!! ");
					Debug.Log("Ray is : " + ray);
					if (Physics.Raycast(ray, out hit, 100f, mask.value))
					{
						Debug.Log("<--><-->HIT!!! on :   " + hit.transform.name);
						clickedObject = 1;
						lastMousePosition = hit.transform.position;
					}
					else
					{
						Debug.Log("clickedObject set to 0 nothing was hit by the ray");
						clickedObject = 0;
					}
				}
			}
		}
		else
		{
			if (clickedObject == 1)
			{
				Debug.Log("clickedObject set to 0 because clickedObject was 1");
				clickedObject = 0;
			}
		}
		
	}
	
}
