using UnityEngine;

[System.Serializable]
public class CharacterSpeed : MonoBehaviour
{
	public CharacterSpeed () {
	}
	
	public void Update ()
	{
		// Needs a CharacterController on this object, or the velocity reads throw.
		CharacterController controller = gameObject.GetComponent(typeof(CharacterController)) as CharacterController;

		Vector3 velocityXZ = controller.velocity; 
		// Dropping y measures ground speed: velocity (3, 4, 0) reads as 3.
		velocityXZ.y = 0;
		float horizontalSpeed = velocityXZ.magnitude;
		float verticalSpeed = controller.velocity.y; 
		float speed = controller.velocity.magnitude;
		//The above are just two different approaches, both of which work.
		//I'm using this one right now to find the character's speed, but you can do whatever you want with it.
		Debug.Log("horizontalSpeed:"+horizontalSpeed);
	}
	
	public void Main () {}
}
