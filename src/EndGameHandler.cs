/*
 * Watches the runner's movement and ends the run when the runner halts or lands after too large a
 * drop. On each level load it rebuilds its references: its named Animation2D components, the
 * runner's CharacterController and the GameManager. Each frame until death, stopDeath decides
 * whether death is armed or has happened, then deathFall tracks airborne spans. Either path plays
 * a death animation, switches the camera, sends OnDeath to the runner and this object, and reports
 * the death to GameManager.
 */
using UnityEngine;

[System.Serializable]
public class EndGameHandler : MonoBehaviour
{
	private CharacterController controller;
	private bool inAir=false;
	private bool prevgrounded=false;
	private Vector3 fallStart;
	
	private GameObject obj;
	
	private Animation2D walkBasic;
	private Animation2D cry;
	private Animation2D stand;
	private Animation2D hit;
	private Animation2D fell;
	
	private GameObject runner;
	
	//Whenever our increaseSpeed function is initiated, we'll need to change this value to reflect a higher FPS,
	//which will account for running faster in animation.
	private int preferedFPS;
	private float noDeathTimer;
	private bool startMovement=false;
	private bool canDie=false;
	private bool dead=false;
	
	
	//reference to GameManager
	public GameManager gameManager;
	public void Awake () {
		dead=false;
	}
	/// <summary>
	/// Objects from the previous scene are gone, so references are looked up again here; the scene
	/// needs objects named Runner and GameManager, or the GetComponent calls fail on a null result.
	/// </summary>
	public void OnLevelWasLoaded(int level)
	{
		//We are in the new level, get all new references
		FindAnimations();
		runner = GameObject.Find("Runner");
		controller = runner.GetComponent(typeof(CharacterController)) as CharacterController;
		
		GameObject gm=GameObject.Find("GameManager");
		gameManager=gm.GetComponent("GameManager") as GameManager;
		// Only levels 2 and 3 reset the flags; any other level keeps the values left from before.
		if(level==2)
		{
			inAir=false;
			stand.PlayLoop();
			canDie=false;
		}
		else if(level==3)
		{
			inAir=false;
			canDie=false;
			noDeathTimer=Time.time + 0.5f;
			startMovement=false;
		}
	}
	
	/// <summary>
	/// Matches by animationName only: unknown names are ignored, a duplicate name leaves the last
	/// match, and a name with no match keeps the field's earlier value.
	/// </summary>
	private void FindAnimations()
	{
		//Get all animations attached to this gameObject
		Component[] animComponent = this.GetComponents(typeof(Animation2D));
		int i=0;
		Animation2D anim_component = null;
		for (i=0; i < animComponent.Length; i++) {
			anim_component = animComponent[i] as Animation2D;
			if (anim_component.animationName == "WalkBasic")
				walkBasic = anim_component;
			else if (anim_component.animationName == "Cry")
				cry = anim_component;
			else if (anim_component.animationName == "Stand")
				stand = anim_component;
			else if (anim_component.animationName == "Hit")
				hit = anim_component;
			else if (anim_component.animationName == "Fell")
				fell = anim_component;
		}
	}
	
	/// <summary>
	/// Animation2D turns elapsed time times playFPS into a frame index, so raising the FPS from 20
	/// to 40 steps through the frames twice as fast.
	/// </summary>
	public void setPreferedFPS(int speed)
	{
		Debug.Log("in EndGameHandler and speed has been increased to: "+speed);
		preferedFPS=speed;
		//Change all of the Animations to the speed
		Component[] animComponent = this.GetComponents(typeof(Animation2D));
		int i=0;
		Animation2D anim_component = null;
		for (i=0; i < animComponent.Length; i++) {
			anim_component = animComponent[i] as Animation2D;
			anim_component.playFPS=preferedFPS;
		}
	}
	
	public void Update ()
	{
		// stopDeath can set dead, so the second check keeps deathFall from reporting a second
		// death in that same frame.
		if(!dead)
		{
			stopDeath();
			if(canDie==true && !dead)
			{
				deathFall();
			}
		}
	}

	//Called from Update]
	public void stopDeath()
	{
		//Check to see if we are halted
		Vector3 velocityXZ = controller.velocity; 
		velocityXZ.y = 0;
		float horizontalSpeed = velocityXZ.magnitude;
		// Death is armed only after horizontal speed first passes 3, so a runner standing still at
		// level start is not killed for being slow.
		if(canDie==false)
		{
			if(horizontalSpeed>3)
			{
				Debug.Log("Can Die Now");
				canDie=true;
			}
		}
		else if(horizontalSpeed<1) {
			walkBasic.StopPlay();
			hit.PlayLoop();
			changeCameraToCharacter();
			
			
			//Call death in Runner.cs
			runner.SendMessage("OnDeath");
			this.SendMessage("OnDeath");
			dead=true;
			// runnerDied sets gameState to 2, which makes GameManager draw the game-over menu.
			GameManager.instance.runnerDied();
		}
	}
	
	public void deathFall()
	{
		// isGrounded comes from the runner's controller, while the fall distance is measured from
		// this object's own position.
		if(controller.isGrounded)
		{
			if(inAir==true)
			{
				inAir=false;
				Vector3 disFallen=transform.position-fallStart;
				// A fall start at y=5 and a landing at y=3.5 gives -1.5, which kills; a landing at
				// y=4.2 gives -0.8, which is survived.
				if(disFallen.y>1 || disFallen.y<(-1))
				{
					print("Hurt on Landing!");
					walkBasic.StopPlay();
					fell.PlayLoop();
					changeCameraToCharacter();
					
					//Call death in Runner.cs
					runner.SendMessage("OnDeath");
					this.SendMessage("OnDeath");
					dead=true;
					GameManager.instance.runnerDied();
				}
			}
		}
		else if(!controller.isGrounded && inAir==false)
		{
			inAir=true;
			fallStart=this.transform.position;
		}
	}
	
	public void changeCameraToCharacter () {
		Camera.main.SendMessage("changeToCharacter");
	}
	
	public void Main () {}
}
