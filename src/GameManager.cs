/*
 * Holds game-wide score, speed and screen state in static fields and draws the matching GUI.
 * gameState picks the screen in OnGUI: 0 menu, 1 playing HUD, 2 game over, 3 tutorial. Buttons
 * write the next state to PlayerPrefs before loading a scene, and getPrefs reads it back on load,
 * which is how the state crosses scenes. The high score follows platformTraveled and is saved on
 * retry, on return to the menu and on quit.
 */
using UnityEngine;

[System.Serializable]
public class GameManager : MonoBehaviour
{
	public Texture RunnerTitle;
	public Texture PlayButton1;
	public Texture HighScore1;
	public Texture Retry;
	public Texture Menu;
	public Texture Level;
	public Texture Meters;
	public Texture Distance1;
	public Texture Tutorial;
	public GUIStyle customButton;
	public GUIStyle tutorial;
	
	/// <summary>
	/// Statics are shared by every instance and survive scene loads; instance points to the first
	/// GameManager whose Awake ran.
	/// </summary>
	static private int highScore;
	static public int levelSpeed;
	static public int platformsTraveled;
	static public GameManager instance;
	static public int gameState;
	
	/// <summary>
	/// A later GameManager never replaces instance, but each Awake still zeroes platformsTraveled.
	/// </summary>
	public void Awake () {
		if(instance==null)
			instance=this;
		iPhoneSettings.verticalOrientation=false; //Set to landscape orientation
		platformsTraveled=0;
		getPrefs();
	}
	
	
	/// <summary>
	/// Reads back the gameState a button wrote just before loading, and sets the displayed speed
	/// back to 1.
	/// </summary>
	public void OnLevelWasLoaded ()
	{
		Debug.Log("On Level Loaded");
		getPrefs();
		levelSpeed=1;
	}
	
	/// <summary>
	/// PlayerPrefs.GetInt returns 0 for a missing key, so a first run starts with high score 0 on
	/// the menu screen.
	/// </summary>
	public void getPrefs()
	{
		highScore=PlayerPrefs.GetInt("highScore");
		gameState=PlayerPrefs.GetInt("gameState");
		Debug.Log (highScore);
	}
	
	public void OnApplicationQuit() {
		PlayerPrefs.SetInt("highScore", highScore);
		// Saving state 0 makes the next launch open on the menu.
		PlayerPrefs.SetInt("gameState",0);
		instance=null;
	}
	
	//This is for the buttons on the user interface
	public void OnGUI () {
		//Create some text slots for the HUD (heads up display)
		GUI.Label(new Rect(20,300,20,20),gameState.ToString());
		if(gameState==0) //so we don't draw both menus
		{
			GUI.Label(new Rect(260,20,RunnerTitle.width,RunnerTitle.height),RunnerTitle,customButton);
			GUI.Label(new Rect(130,200,HighScore1.width-10,HighScore1.height),HighScore1,customButton);
			GUI.Label(new Rect(165,270,40,140),"" + highScore,customButton);
			if (GUI.Button (new Rect(15,225,PlayButton1.width,PlayButton1.height),PlayButton1,customButton)) { //if the mouse clicks the play button we're set to go
				print("You clicked Play!");
				// The new scene's load reads this value through getPrefs, so it must be written
				// before LoadLevel.
				PlayerPrefs.SetInt("gameState",1);
				Application.LoadLevel("Runner1");
			}
			if (GUI.Button (new Rect(300,230,Tutorial.width,Tutorial.height),Tutorial,customButton)) { 
				print("You clicked Tutorial!");
				PlayerPrefs.SetInt("gameState",3);
				Application.LoadLevel("Tutorial");
			}
		}
		else if(gameState==1)
		{
			GUI.Label(new Rect(5, 5, Distance1.width, Distance1.height),Distance1,customButton); //Distance=Meters for now
			GUI.Label(new Rect(Distance1.width+20, 0, 100, 100), "" + platformsTraveled.ToString(),customButton);
			GUI.Label(new Rect(305, 0, Level.width, Level.height),Level,customButton);
			GUI.Label(new Rect(Level.width+325, 0, 100, 90),""+levelSpeed,customButton);
		}
		else if(gameState==2)
		{ //GameOver!!
			GUI.Label(new Rect(5, 5, Distance1.width, Distance1.height),Distance1,customButton); //Distance=Meters for now
			GUI.Label(new Rect(Distance1.width+20, 0, 100, 100), "" + platformsTraveled.ToString(),customButton);
			GUI.Label(new Rect(305, 3, Level.width, Level.height),Level,customButton);
			GUI.Label(new Rect(Level.width+325, 0, 100, 90),""+levelSpeed,customButton);
			// Writes the playing state and zeroes the counters before the load, and also saves the
			// high score.
			if (GUI.Button (new Rect(290, 150, Retry.width, Retry.height),Retry,customButton)) { //if the mouse clicks the retry button we're going back in the game
				PlayerPrefs.SetInt("gameState",1);
				RetryLevel();
				Application.LoadLevel("Runner1");
				PlayerPrefs.SetInt("highScore", highScore);
			}
			if (GUI.Button (new Rect(60 , 150, Menu.width, Menu.height),Menu,customButton)) {
				PlayerPrefs.SetInt("gameState",0);
				PlayerPrefs.SetInt("highScore", highScore);
				Application.LoadLevel("MainMenu1");
			}			
		}
		else if(gameState==3)
		{
			if (GUI.Button (new Rect(5, 245, Menu.width, Menu.height),Menu,customButton)) { 
				print("You clicked Menu!");
				PlayerPrefs.SetInt("gameState",0);
				Application.LoadLevel("MainMenu1");
			}
			GUI.Label(new Rect(120,10,310,220),"The runner will always run - help him on his way! Flick the platforms with your finger to move them up and down. A small tap will also nudge a platform. Don't let him fall too far or slam into a wall - your game will be over. Now see how far you can go!",tutorial);
		}
		
	}
	
	public void platformTraveled () {
		platformsTraveled=platformsTraveled+1;
		// With highScore 10, the eleventh platform makes platformsTraveled 11, so highScore
		// becomes 11 and then tracks each further call.
		if(platformsTraveled>highScore) { //If we've passed our high score, we're beating it each time
			highScore=platformsTraveled;
		}
	}
	
	/// <summary>
	/// Changes only the in-memory state, which OnGUI reads on the next frame; PlayerPrefs is left
	/// as it was.
	/// </summary>
	public void runnerDied() {
		gameState=2;
	}
	
	public void RetryLevel () {
		platformsTraveled=0;
		levelSpeed=1;
	}
	
	public int getGameState () {
		return gameState;
	} 
	
	public void increaseSpeed(int speed)
	{
		// Stores one more than its argument: increaseSpeed(2) shows level 3.
		levelSpeed=speed+1;
	}
	
	public int getLevelSpeed ()
	{
		return levelSpeed;
	}
	
	public int getPlatformsTraveled ()
	{
		return platformsTraveled;
	}
	
	public void Main () {}
}
