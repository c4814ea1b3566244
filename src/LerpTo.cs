using UnityEngine;
 /*
Usage:
This script should be placed on a platform. On the platform's onCollisionEnter script, send it the lerpTo() message with the goal height from Platform Manager 
*/

[System.Serializable]
public class LerpTo : MonoBehaviour {
	private bool isLerping;
	private float lerpGoal;
	public float smooth;
	
	public LerpTo () {
		smooth = 5f; 
	}
	
	public void Awake () {
		isLerping = false;
	}
	
	public void Update () {
		lerp();
	}
	
	public void lerpTo(float goal)
	{
		isLerping=true;
		lerpGoal=goal;
	}
	
	public void lerp () {
		if(isLerping)
		{
			Vector3 t = new Vector3(this.transform.position.x, lerpGoal,0f);
			// Each frame closes deltaTime*smooth of the gap: 0.02 s at smooth 5 moves 10% closer.
			// Only y is applied.
			Vector3 lerped = Vector3.Lerp(this.transform.position, t, Time.deltaTime * smooth);
			Vector3 tempv=this.transform.position;
			tempv.y=lerped.y;
			this.transform.position=tempv;
			// Within 0.1 of the goal it snaps exactly and stops, since the approach never quite
			// arrives.
			if(!(lerped.y>(lerpGoal+0.1f)||lerped.y<(lerpGoal-0.1f)))
			{
				isLerping=false;
				Vector3 myv=this.transform.position;
				myv.y=lerpGoal;
				this.transform.position=myv;
			}
		}
	}
	
	public void Main () {}
}
