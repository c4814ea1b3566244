using UnityEngine;

/// <summary>
/// Runs the runner right by itself over the platforms; EndGameHandler sends OnDeath to stop it.
/// </summary>
[System.Serializable]
public class Runner : MonoBehaviour
{
	public float speed = 5.0f;
	public float gravity = 20.0f;
	
	private CharacterController controller;
	private Vector3 moveDirection;
	private float startSpeed;
	private bool dead = false;
	
	public void Awake () {
		controller = GetComponent(typeof(CharacterController)) as CharacterController;
		startSpeed = speed;
	}
	
	public void Update () {
		if(dead)
			return;
		if(controller.isGrounded)
			moveDirection.y = 0;
		moveDirection.y -= gravity * Time.deltaTime;
		moveDirection.x = speed;
		controller.Move(moveDirection * Time.deltaTime);
		
		// Every 40 platforms the level goes up, the runner one unit a second faster, and the
		// animations with it: 20 FPS at the start speed.
		if(GameManager.instance.getPlatformsTraveled() >= GameManager.instance.getLevelSpeed() * 40)
		{
			GameManager.instance.increaseSpeed(GameManager.instance.getLevelSpeed());
			speed = speed + 1;
			SendMessage("setPreferedFPS", (int)(20 * speed / startSpeed));
		}
	}
	
	public void OnDeath () {
		dead = true;
	}
}
