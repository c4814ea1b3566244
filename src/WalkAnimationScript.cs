/*
 * Drives a character's walk using three Animation2D components on the same object, matched by
 * name. WalkBasic loops by default. Once randomInterval seconds pass, Update flags a switch, and
 * the next finished period of the current clip starts WalkMotion or WalkLookAround. After
 * randomDur further periods, WalkBasic resumes and the timer restarts. OnDeath stops playback and
 * halts this cycle.
 */
using UnityEngine;
[System.Serializable]
public class WalkAnimationScript : MonoBehaviour{
	private Animation2D walkBasic = null;
	private Animation2D walkMotion = null;
	private Animation2D walkLookAround = null;
	
	/// <summary>
	/// Index 0 holds the default clip; indices 1 and 2 are the random choices.
	/// </summary>
	private UnityScript.Lang.Array walkAniArray = new UnityScript.Lang.Array(); 
	private Animation2D curAnimation = null;
	/// <summary>
	/// Time the default clip last started; Update measures randomInterval from here.
	/// </summary>
	private float startTime = 0.0f;
	
	/// <summary>
	/// Cycles norandom, then readytorandom (set in Update), then israndom (set when a period
	/// finishes), then back to norandom.
	/// </summary>
	private RandomStateType randomState = RandomStateType.norandom;
	private int randomDur = 0;
	private int curRandomDur = 0;
	
	public bool randomPlay = true;
	
	public float randomInterval = 0.0f;
	
	private bool isDead = false;
	
	public void Awake (){
	    init (); 
	}
	
	public void Update (){
	    if ( (!randomPlay) || (randomInterval <= 0) || isDead) {
	        return;
	    }
	    
	    // Only flags readiness; the clip changes later, at a period boundary.
	    if ((RandomStateType.norandom == randomState) && (Time.time >= startTime + randomInterval)) {
	        randomState = RandomStateType.readytorandom;
	    }
	    
	}
	
	private void init (){
	    
	    // Seeds from elapsed time, so Time.time 1.234 gives seed 123.
	    UnityEngine.Random.seed = (int)(Time.time * 100);
	    startTime = Time.time;
	    isDead = false;
	    
	    var walkAnis = (UnityScript.Lang.Array)GetComponents(typeof(Animation2D));
	    foreach(Animation2D ani in walkAnis)
	    {
	    	if (!ani) {
	    		continue;
	    	}
		    
		    Debug.Log("Found animation : " + ani.animationName);
		    
		    // Names must match exactly, and other clips are ignored. If two share a name, the
		    // later one is kept.
		    if (ani.animationName == "WalkBasic") {
		        walkBasic = ani;
		    }else if (ani.animationName == "WalkMotion") {
		        walkMotion = ani;
		    }else if (ani.animationName == "WalkLookAround") {
		        walkLookAround = ani;
		    }
		    
	    }
	    
	    // If any clip is missing, nothing plays and curAnimation stays null.
	    if ( (!walkBasic) || (!walkMotion) || (!walkLookAround) ) {
	        Debug.LogError("Not all walk animation is available!");
	        return;
	    }
	    
	    walkAniArray.length = 3;
	    walkAniArray[0] = walkBasic;
	    walkAniArray[1] = walkMotion;
	    walkAniArray[2] = walkLookAround; 
	    
	    playDefault();
	    
	}
	
	
	private void playDefault (){
	    // Stops the previous clip so two loops never run at once.
	    if (curAnimation) {
	        curAnimation.StopPlay();
	    }
	    curAnimation = walkBasic;
	    Debug.Log("playdefault : " + curAnimation.animationName + " at time : " + Time.time);
	    curAnimation.PlayLoop();
	}
	
	private void playRandom (){
	    curRandomDur = 0;
	    
	    curAnimation.StopPlay();
	    
	    // Random.value in [0,1] gives 0 to 10; for example, 7 % 2 + 1 = 2 picks WalkLookAround.
	    // Index 0 is never chosen.
	    int randomAni = (int)(UnityEngine.Random.value * 10);
	    int numAnis = 2;
	    int randomIndex = (randomAni % numAnis) + 1;
	    curAnimation = (Animation2D)walkAniArray[randomIndex];
	    Debug.Log("playrandom Name : " + curAnimation.animationName + " at time : " + Time.time);
	    if (curAnimation) {
	        curAnimation.PlayLoop();
	    }
	}
	
	private void onAnimationPeriodFinished (Animation2D ani){
	    // Period callbacks from clips other than the current one are ignored by name.
	    if ((ani.animationName != curAnimation.animationName) || isDead) {
	        return;
	    }
	    
	    if (RandomStateType.readytorandom == randomState) {
	        playRandom();   
	        randomState = RandomStateType.israndom;
	    }else if (RandomStateType.israndom == randomState) {
	        // curRandomDur counts extra periods; when it reaches randomDur, the default returns.
	        if (curRandomDur < randomDur) {
	            curRandomDur = curRandomDur + 1;
	        }else {
	            playDefault();
	            startTime = Time.time;
	            randomState = RandomStateType.norandom;
	        }
	    }
	}
	
	private void OnDeath(){
	    if (curAnimation) {
	        curAnimation.StopPlay();
	    }
	    // Blocks both Update and period callbacks from changing the animation again.
	    isDead = true;
	}
	
}
