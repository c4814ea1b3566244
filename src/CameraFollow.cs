using UnityEngine;

/// <summary>
/// Keeps the main camera on the Runner, looking ahead along its velocity as its
/// CameraTargetAttributes say, until changeToCharacter centres it on the runner.
/// </summary>
[System.Serializable]
public class CameraFollow : MonoBehaviour
{
	public float distance = 10.0f;
	
	private GameObject runner;
	private CharacterController controller;
	private CameraTargetAttributes attributes;
	private bool lookAhead = true;
	
	public void Start () {
		runner = GameObject.Find("Runner");
		controller = runner.GetComponent(typeof(CharacterController)) as CharacterController;
		attributes = runner.GetComponent(typeof(CameraTargetAttributes)) as CameraTargetAttributes;
	}
	
	public void Update () {
		Vector3 ahead = new Vector3(0, 0, 0);
		if(lookAhead)
		{
			ahead = controller.velocity * attributes.velocityLookAhead;
			ahead.x = Mathf.Clamp(ahead.x, -attributes.maxLookAhead.x, attributes.maxLookAhead.x);
			ahead.y = Mathf.Clamp(ahead.y, -attributes.maxLookAhead.y, attributes.maxLookAhead.y);
		}
		Vector3 target = runner.transform.position;
		transform.position = new Vector3(target.x + ahead.x, target.y + attributes.heightOffset + ahead.y, target.z - distance * attributes.distanceModifier);
	}
	
	public void changeToCharacter () {
		lookAhead = false;
	}
}
