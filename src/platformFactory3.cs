/*
 * Builds and maintains a row of draggable platforms spaced 3 units apart in x. On scene load it
 * spawns eight starting platforms. After that, each Update that finds this object more than 3
 * units past the last platform calls FollowPattern, which runs the current pattern method, spawns
 * through addPlatFromPattern, and drops the oldest platform so the list stays at eight. Each
 * platform's clickDragSnap is given its list index through setPlatListPos and a link back here.
 * snapTest, tapped, slideUp and slideDown take such an index and snap that platform onto the right
 * goal of the one before it. Patterns run one after another for a fixed number of platforms each,
 * and the last one repeats without end.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class platformFactory3 : MonoBehaviour {
	
	/// <summary>
	/// Six platform prefabs: 1 and 4 get the flat snap goals, 2 and 5 the up pair, and 3 and 6 the
	/// down pair, both in CreatePlatform and addPlatFromPattern.
	/// </summary>
	public GameObject platform1;
	public GameObject platform2;
	public GameObject platform3;
	public GameObject platform4;
	public GameObject platform5;
	public GameObject platform6;

	/// <summary>
	/// Count of platforms ever added, including the eight from initPlatforms; returnTraveledPlats
	/// subtracts those eight.
	/// </summary>
	public int totalPlat;
	/// <summary>
	/// x of the most recently placed platform; each spawn goes at x + 3 and then advances it by 3,
	/// and from -12 initPlatforms fills x = -12 through 9.
	/// </summary>
	public Vector3 previousPosition = new Vector3(-12, 0, 0);
	/// <summary>
	/// Live platforms in spawn order with the oldest at index 0; after setup and after each
	/// patterned spawn it holds eight entries.
	/// </summary>
	public Array platList;
	/// <summary>
	/// DeletePlatform trims the list whenever it grows past this value, so the list settles at this
	/// value plus one (eight); it is also the index handed to each new platform.
	/// </summary>
	public int platListMaxLength = 7;

	/// <summary>
	/// Half-width, in world units, of the window around snapPos inside which a tapped or slid
	/// platform is snapped directly.
	/// </summary>
	private float tapBuffer = 1.0f;

	// Pattern stuff
	int patternLoopItr = 0;
	/// <summary>
	/// patternOuterItr picks the pattern in FollowPattern; patternLoopItr counts platforms within
	/// the current pattern, and the pattern resets it to 0 when its run ends.
	/// </summary>
	int patternOuterItr = 0;
	private Array stagePlatSetting = new Array ();

	// GameManager Stuff
	private GameManager gameManager;

	// Prepare the offsets
	private Vector3 flatOffset = new Vector3 (0, 0, 0);
	/// <summary>
	/// Goal pairs passed to clickDragSnap: the up pair gives +0.5 to the right goal and -0.5 to the
	/// left, and the down pair the reverse.
	/// </summary>
	private Vector3 upOffsetRight = new Vector3 (0, 0.5f, 0);
	private Vector3 downOffsetRight = new Vector3 (0, -0.5f, 0);
	private Vector3 upOffsetLeft = new Vector3 (0, -0.5f, 0);
	private Vector3 downOffsetLeft = new Vector3 (0, 0.5f, 0);

	// Tracks the last iteration of pattern in pseudo random
	public int patternLast = 0;
	/// <summary>
	/// Toggled by getRandom on each call, so successive heights alternate between its two ranges;
	/// it starts true, so the first call takes the Range(-1, -3) branch.
	/// </summary>
	public bool previousRandom = true;

	public static Vector3 zero1 = new Vector3 (0,0,0);

	/// <summary>
	/// Unity calls this after a scene loads. It clears the list and count and rebuilds the starting
	/// platforms before looking up GameManager. The reference must be in place before Update spawns
	/// anything, since addPlatFromPattern calls it on every spawn.
	/// </summary>
	public void OnLevelWasLoaded(int level){
		platList = new Array();
		totalPlat = 0;
		initPlatforms();
		initStageSetting();

		// GameObject.Find returns null when no object of that name exists, and the next line would
		// then throw.
		GameObject gm = GameObject.Find("GameManager");
		gameManager = (GameManager) gm.GetComponent("GameManager");

		// generate a new seed each time!
		Random.seed = (int) Time.time;
	}

	/// <summary>
	/// The loop bound is inclusive, so it spawns platListMaxLength + 1 (eight) copies of platform1,
	/// each handed its loop index and this factory.
	/// </summary>
	public void initPlatforms(){
		Debug.Log (platListMaxLength);
		GameObject clone = null;
		for (int i = 0; i <= platListMaxLength; i++) {
			clone = (GameObject) Instantiate(platform1, previousPosition, transform.rotation);
			clickDragSnap cds = (clickDragSnap) clone.GetComponent("clickDragSnap");
			cds.setPlatListPos (i);
			cds.factory = this;
			addPlat (clone);

			// preserve creation linearality
			previousPosition.x += 3;
		}
		// The loop leaves previousPosition one step past the last platform; stepping back makes it
		// that platform's x (9 from the default start).
		previousPosition.x -= 3;
	}

	/// <summary>
	/// Sizes the list to nine and fills every slot.
	/// </summary>
	public void initStageSetting(){
		stagePlatSetting.length = 9;

		stagePlatSetting [0] = 2;
		stagePlatSetting [1] = 4;
		stagePlatSetting [2] = 6;
		stagePlatSetting [3] = 6;
		stagePlatSetting [4] = 11;
		stagePlatSetting [5] = 11;
		stagePlatSetting [6] = 11;
		stagePlatSetting [7] = 11;
		stagePlatSetting [8] = 11;
	}

	/// <summary>
	/// Spawns at most one platform per frame. Example: with previousPosition.x 9 and this object at
	/// x 12.5, a platform goes to 12, and the next frame's test 12.5 &gt; 15 fails.
	/// </summary>
	public void Update(){
		if (transform.position.x > previousPosition.x + 3) {
			FollowPattern();
			// After the spawn and trim the list holds eight entries, so index 2, the third oldest
			// platform, has its movement stopped.
			TurnMovementOff(2);
		}
	}

	/// <summary>
	/// Random.Range with ints excludes the max, so r is 1 to 6 and the else branch takes 6. The
	/// platform goes to the next slot, raised 0 or 1 above this object's y, and is added through
	/// addPlat, which neither trims the list nor notifies the game manager.
	/// </summary>
	public void CreatePlatform(){
		float r = Mathf.Round(Random.Range(1,7));
		int ra = Random.Range(0,2);
		Vector3 yRand = new Vector3(0, transform.position.y + ra, 0);

		Vector3 nextPosition = new Vector3 (previousPosition.x + 3, 0, 0);
		Vector3 spawnPosition = nextPosition + yRand;

		GameObject clone = null;
		clickDragSnap clone_cds = null;

		if (r == 1) {
			clone = (GameObject) Instantiate(platform1, spawnPosition, transform.rotation);
			clone_cds = (clickDragSnap) clone.GetComponent("clickDragSnap");
			clone_cds.setGoalRight(flatOffset);
			clone_cds.setGoalLeft(flatOffset);
			clone_cds.setPlatListPos (platListMaxLength);
			clone_cds.factory = this;
			addPlat (clone);
		} 
		else if (r == 2) {
			clone = (GameObject) Instantiate(platform2, spawnPosition, transform.rotation);
			clone_cds = (clickDragSnap) clone.GetComponent("clickDragSnap");
			clone_cds.setGoalRight(upOffsetRight);
			clone_cds.setGoalLeft(upOffsetLeft);
			clone_cds.setPlatListPos (platListMaxLength);
			clone_cds.factory = this;
			addPlat (clone);
		} 
		else if (r == 3) {
			clone = (GameObject) Instantiate(platform3, spawnPosition, transform.rotation);
			clone_cds = (clickDragSnap) clone.GetComponent("clickDragSnap");
			clone_cds.setGoalRight(downOffsetRight);
			clone_cds.setGoalLeft(downOffsetLeft);
			clone_cds.setPlatListPos (platListMaxLength);
			clone_cds.factory = this;
			addPlat (clone);
		} 
		else if (r == 4) {
			clone = (GameObject) Instantiate(platform4, spawnPosition, transform.rotation);
			clone_cds = (clickDragSnap) clone.GetComponent("clickDragSnap");
			clone_cds.setGoalRight(flatOffset);
			clone_cds.setGoalLeft(flatOffset);
			clone_cds.setPlatListPos (platListMaxLength);
			clone_cds.factory = this;
			addPlat (clone);
		} 
		else if (r == 5) {
			clone = (GameObject) Instantiate(platform5, spawnPosition, transform.rotation);
			clone_cds = (clickDragSnap) clone.GetComponent("clickDragSnap");
			clone_cds.setGoalRight(upOffsetRight);
			clone_cds.setGoalLeft(upOffsetLeft);
			clone_cds.setPlatListPos (platListMaxLength);
			clone_cds.factory = this;
			addPlat (clone);
		} 
		else{
			clone = (GameObject) Instantiate(platform6, spawnPosition, transform.rotation);
			clone_cds = (clickDragSnap) clone.GetComponent("clickDragSnap");
			clone_cds.setGoalRight(downOffsetRight);
			clone_cds.setGoalLeft(downOffsetLeft);
			clone_cds.setPlatListPos (platListMaxLength);
			clone_cds.factory = this;
			addPlat (clone);
		}

		// increment the next ideal position after each platform is created
		previousPosition.x += 3;
	}

	// This is for patterns 
	public void addPlatFromPattern(PlatTypePos platTypePos){
		// Spawns the given prefab at the next 3-unit slot, at this object's y plus the pattern's
		// height. Its goals are set by comparing the prefab with the six fields, so a prefab
		// matching none gets no goals and no factory link.
		GameObject clone = null;

		Vector3 spawnPosition = new Vector3(previousPosition.x + 3,
		                   transform.position.y + platTypePos.height, 0);

		clone = (GameObject) Instantiate(platTypePos.type, spawnPosition, transform.rotation);
		clickDragSnap cds = (clickDragSnap) clone.GetComponent("clickDragSnap");

		// increment the next ideal position after each platform is created
		previousPosition.x += 3;

		if (platTypePos.type == platform1) {
			cds.setGoalRight(flatOffset);
			cds.setGoalLeft(flatOffset);
			cds.factory = this;
		} 
		else if (platTypePos.type == platform2) {
			cds.setGoalRight(upOffsetRight);
			cds.setGoalLeft(upOffsetLeft);
			cds.factory = this;
		} 
		else if (platTypePos.type == platform3) {
			cds.setGoalRight(downOffsetRight);
			cds.setGoalLeft(downOffsetLeft);
			cds.factory = this;
		} 
		else if (platTypePos.type == platform4) {
			cds.setGoalRight(flatOffset);
			cds.setGoalLeft(flatOffset);
			cds.factory = this;
		} 
		else if (platTypePos.type == platform5) {
			cds.setGoalRight(upOffsetRight);
			cds.setGoalLeft(upOffsetLeft);
			cds.factory = this;
		} 
		else if (platTypePos.type == platform6) {
			cds.setGoalRight(downOffsetRight);
			cds.setGoalLeft(downOffsetLeft);
			cds.factory = this;
		}
		// The new platform sits at index 8 with stored index 7 until DeletePlatform removes the
		// oldest and shifts it to index 7.
		cds.setPlatListPos(platListMaxLength);
		platList.Add (clone);
		totalPlat++;	

		// inform manager for speedup
		gameManager.platformTraveled ();

		// The add comes before the trim, so the list briefly holds nine entries and then returns
		// to eight.
		DeletePlatform ();
	}

	/// <summary>
	/// Here platNum is one past the moving platform: it moves platList[platNum - 1] onto
	/// platList[platNum - 2], so platNum must be at least 2. It always lerps, with no tapBuffer
	/// check.
	/// </summary>
	public void snapTest(int platNum){
		GameObject platform = null;
		GameObject tempPlatform = null;

		float snapPos = 0;

		// the base platform
		clickDragSnap cds = null;
		clickDragSnap temp = null;

		// get the lowest ones
		platform = platList[platNum - 1] as GameObject;
		if (platform) {
			cds = (clickDragSnap) platform.GetComponent("clickDragSnap");

			// if the plat is not in range...
			// lerp the platform down towards the left corner of the last platform
			// set the base platform here
			tempPlatform = platList[platNum - 2] as GameObject;

			// GetComponent by name returns null when the component is absent, so a base without
			// clickDragSnap leaves the mover in place.
			if (tempPlatform.GetComponent ("clickDragSnap")) {
				temp = (clickDragSnap)tempPlatform.GetComponent ("clickDragSnap");
				// Lines the mover's left goal up with the base's right goal. Example: base y 1,
				// goalPosRight 0.5 and mover goalPosLeft -0.5 give snapPos 1 + 0.5 + 0.5 = 2.
				snapPos = tempPlatform.transform.position.y + temp.goalPosRight - cds.goalPosLeft;
				cds.lerpTo (snapPos); 
			}
		}
	}

	/// <summary>
	/// Snaps platList[platNum] onto platList[platNum - 1], but only when it is already close;
	/// platNum 0 would read index -1, so it must be at least 1.
	/// </summary>
	public void tapped(int platNum){
		GameObject platform = null;
		GameObject tempPlatform = null;

		float snapPos = 0;

		// the base platform
		clickDragSnap cds = null;
		clickDragSnap temp = null;

		// get the lowest ones
		platform = platList[platNum] as GameObject;
		
		if (platform) {
			cds = (clickDragSnap) platform.GetComponent("clickDragSnap");
			
			// if the plat is not in range...
			// lerp the platform down towards the left corner of the last platform
			// set the base platform here
			tempPlatform = platList[platNum - 1] as GameObject;
			
			if (tempPlatform.GetComponent ("clickDragSnap")) {
				temp = (clickDragSnap)tempPlatform.GetComponent ("clickDragSnap");
				snapPos = tempPlatform.transform.position.y + temp.goalPosRight - cds.goalPosLeft;


				// new movement snapping logic to only move once
				if (platform.transform.position.y + cds.goalPosLeft >= snapPos - tapBuffer && 
				    platform.transform.position.y + cds.goalPosLeft <= snapPos + tapBuffer) {
					// Reached only when the mover's y plus goalPosLeft lies within tapBuffer of
					// snapPos. Example: snapPos 2, y 2.3 and goalPosLeft 0.5 give 2.8, inside 1 to
					// 3, so it lerps; at y 3.6 the sum is 4.1 and nothing happens.
					cds.lerpTo (snapPos); 
				}
			}
		}
	}
	
	/// <summary>
	/// Three outcomes: snap if already inside the tap window, snap if the target is more than
	/// tapBuffer above originalLeftCorner, otherwise FlickUp.
	/// </summary>
	public void slideUp(int platNum){
		GameObject platform = null;
		GameObject tempPlatform = null;

		float snapPos = 0;
		
		// the base platform
		clickDragSnap cds = null;
		clickDragSnap temp = null;
		
		// get the lowest ones
		platform = platList[platNum] as GameObject;
		
		if (platform) {
			cds = (clickDragSnap) platform.GetComponent("clickDragSnap");
			
			// if the plat is not in range...
			// lerp the platform down towards the left corner of the last platform
			// set the base platform here
			tempPlatform = platList[platNum - 1] as GameObject;
			
			if (tempPlatform.GetComponent ("clickDragSnap")) {
				temp = (clickDragSnap)tempPlatform.GetComponent ("clickDragSnap");
				snapPos = tempPlatform.transform.position.y + temp.goalPosRight - cds.goalPosLeft;

				if(platform.transform.position.y + cds.goalPosLeft >= snapPos - tapBuffer && 
				   platform.transform.position.y + cds.goalPosLeft <= snapPos + tapBuffer){
					cds.lerpTo(snapPos);
					// Without this return the check below could also call FlickUp in the same
					// call.
					return;
				}
				// Example: originalLeftCorner 0.5 with snapPos 2 gives 1.5 < 2, so it lerps; with
				// snapPos 1.2 it calls FlickUp instead.
				if(cds.originalLeftCorner + tapBuffer < snapPos && 
				   snapPos >= cds.originalLeftCorner)
				{
					cds.lerpTo(snapPos);
				}
				else {
					cds.FlickUp();
				}
			}
		}
	}

	/// <summary>
	/// Mirror of slideUp: snap inside the tap window, snap if the target is more than tapBuffer
	/// below originalLeftCorner, otherwise FlickDown.
	/// </summary>
	public void slideDown(int platNum){
		// platNum 0 would make the base lookup read index -1.
		if (platNum < 1) return;
		GameObject platform = null;
		GameObject tempPlatform = null;

		float snapPos = 0;
		
		// the base platform
		clickDragSnap cds = null;
		clickDragSnap temp = null;
		
		// get the lowest ones
		platform = platList[platNum] as GameObject;
		
		if (platform) {
			cds = (clickDragSnap) platform.GetComponent("clickDragSnap");
			
			// if the plat is not in range...
			// lerp the platform down towards the left corner of the last platform
			// set the base platform here
			tempPlatform = platList[platNum - 1] as GameObject;
			
			if (tempPlatform.GetComponent ("clickDragSnap")) {
				temp = (clickDragSnap)tempPlatform.GetComponent ("clickDragSnap");
				snapPos = tempPlatform.transform.position.y + temp.goalPosRight - cds.goalPosLeft;

				if(platform.transform.position.y + cds.goalPosLeft >= snapPos - tapBuffer && 
				   platform.transform.position.y + cds.goalPosLeft <= snapPos + tapBuffer){
					cds.lerpTo(snapPos);
					return;
				}
				// Example: originalLeftCorner 2 with snapPos 0.5 gives 1 > 0.5, so it lerps; with
				// snapPos 1.5 it calls FlickDown.
				if(cds.originalLeftCorner - tapBuffer > snapPos && 
				   snapPos <= cds.originalLeftCorner)
				{
					cds.lerpTo(snapPos);
				}
				else {
					cds.FlickDown();
				}
			}
		}
	}
	/// <summary>
	/// totalPlat minus the eight platforms initPlatforms creates, which counts every platform added
	/// since setup.
	/// </summary>
	public int returnTraveledPlats(){
		return totalPlat - 8;
	}

	/// <summary>
	/// Acts only once the list exceeds platListMaxLength, and skips StopMovement when the platform
	/// has no clickDragSnap.
	/// </summary>
	public void TurnMovementOff(int placement){
		GameObject platform = null;
		if (platList.length > platListMaxLength) {
			platform = (GameObject)platList[placement];
			clickDragSnap cds = (clickDragSnap) platform.GetComponent("clickDragSnap");
			
			if (cds)
				cds.StopMovement();
		}
	}

	// delete platform 0
	public void DeletePlatform(){
		// Removes the oldest platform, then decrements the stored index of the first
		// platListMaxLength survivors. The newest survivor is left alone because it already holds
		// that final index.
		if (platList.length > platListMaxLength) {
			Destroy((GameObject) platList[0]);
			platList.RemoveAt(0);
			
			GameObject platform = null;
			
			for (int i = 0; i < platListMaxLength; i++) {
				platform = platList[i] as GameObject;
				clickDragSnap cds = (clickDragSnap) platform.GetComponent("clickDragSnap");
				cds.decrimentPlatListPos();
			}
		}
	}

	/// <summary>
	/// Used by setup and CreatePlatform.
	/// </summary>
	public void addPlat(GameObject clone){
		totalPlat++;
		platList.Add (clone);
	}

	/// <summary>
	/// patternOuterItr 0 to 9 selects patternOne to patternTen, and any higher value selects
	/// patternEleven, which therefore repeats once reached.
	/// </summary>
	public void FollowPattern(){
		if (patternOuterItr == 0)
		{
			Debug.Log ("Pat 1");
			patternOne();
		}
		else if (patternOuterItr == 1){
			Debug.Log ("Pat 2");
			patternTwo();
		}
		else if (patternOuterItr == 2){
			Debug.Log ("Pat 3");
			patternThree();
		}
		else if (patternOuterItr == 3){
			Debug.Log ("Pat 4");
			patternFour();
		}
		else if (patternOuterItr == 4){
			Debug.Log ("Pat 5");
			patternFive();
		}
		else if (patternOuterItr == 5){
			Debug.Log ("Pat 6");
			patternSix();
		}
		else if (patternOuterItr == 6){
			Debug.Log ("Pat 7");
			patternSeven();
		}
		else if (patternOuterItr == 7){
			Debug.Log ("Pat 8");
			patternEight();
		}
		else if (patternOuterItr == 8){
			Debug.Log ("Pat 9");
			patternNine();
		}
		else if (patternOuterItr == 9){
			Debug.Log ("Pat 10");
			patternTen();
		}
		else {
			Debug.Log ("Pat 11");
			patternEleven();
		}


		// The pattern just run sets patternLoopItr back to 0 on its last platform, which signals
		// the move to the next pattern. Example: patternOne counts 1 to 40 and then resets, so the
		// switch comes after its 40th platform; patterns six and seven run 38 platforms, and eight
		// to eleven run 30.
		if (patternLoopItr == 0)
			patternOuterItr++;
	}

	//*******************************PATTERNS************************
	public void patternOld(){
		// Places platListMaxLength copies of platform1 starting at previousPosition itself rather
		// than the next slot, setting each index through SendMessage.
		GameObject clone = null;
		for (int i = 0; i < platListMaxLength; i++) {
			clone = (GameObject) Instantiate(platform1, previousPosition, transform.rotation);
			clone.SendMessage("setPlatListPos",  i);
			addPlat (clone);
			
			// preserve creation linearality
			previousPosition.x += 3;
		}
	}

	/// <summary>
	/// Trace: from 0 it adds one platform, reaches 1, and the else resets it to 0, so each call
	/// adds one platform. A call starting at 26 adds two and reaches 28, and from 27 on each call
	/// adds one and keeps counting.
	/// </summary>
	public void patternInit(){
		PlatTypePos platTypePos = new PlatTypePos();
		
		// first array height
		if (patternLoopItr < 27) {
			platTypePos.type = platform1;
			platTypePos.height = getRandom();
			addPlatFromPattern(platTypePos);
			patternLoopItr++;
		}
		
		if (patternLoopItr >= 27) {
			platTypePos.type = platform1;
			platTypePos.height = getRandom();
			addPlatFromPattern(platTypePos);
			patternLoopItr++;
		} else
			patternLoopItr = 0;
	}

	/// <summary>
	/// All three branches choose platform1, so this pattern is 40 platform1 spawns at alternating
	/// getRandom heights.
	/// </summary>
	public void patternOne(){
		PlatTypePos platTypePos = new PlatTypePos();
		platTypePos.height = getRandom();
		
		if (patternLoopItr % 3 == 0) {
			platTypePos.type = platform1;
			addPlatFromPattern(platTypePos);
		} 
		else if (patternLoopItr % 3 == 1) {
			platTypePos.type = platform1;
			addPlatFromPattern(platTypePos);
		} 
		else if (patternLoopItr % 3 == 2) {
			platTypePos.type = platform1;
			addPlatFromPattern(platTypePos);
		}
		
		patternLoopItr ++;
		
		if (patternLoopItr == 40)
			patternLoopItr = 0;
	}

	/// <summary>
	/// Every third platform, starting with the second, is platform2 and the rest are platform1: 1,
	/// 2, 1, 1, 2, 1 and so on.
	/// </summary>
	public void patternTwo(){
		PlatTypePos platTypePos = new PlatTypePos();
		platTypePos.height = getRandom();

		if (patternLoopItr % 3 == 0) {
			platTypePos.type = platform1;
			addPlatFromPattern(platTypePos);
		} 
		else if (patternLoopItr % 3 == 1) {
			platTypePos.type = platform2;
			addPlatFromPattern(platTypePos);
		} 
		else if (patternLoopItr % 3 == 2) {
			platTypePos.type = platform1;
			addPlatFromPattern(platTypePos);
		}

		patternLoopItr ++;

		if (patternLoopItr == 40)
			patternLoopItr = 0;
	}
	public void patternThree(){
		PlatTypePos platTypePos = new PlatTypePos();
		// testR is 1, 2 or 3. A 2 or 3 is taken only if it differs from patternLast, so platform2
		// and platform3 never follow themselves, and every other draw places platform1.
		float testR = Mathf.Round(Random.Range(1,4));
		platTypePos.height = getRandom();

		// patternLast carries over between calls and between patterns, so a pattern's first
		// platform is constrained by the previous pattern's last choice.
		if (testR == 3 && patternLast != 3) {
			platTypePos.type = platform3;
			addPlatFromPattern(platTypePos);
			patternLast = 3;
		}
		else if (testR == 2 && patternLast != 2){
			platTypePos.type = platform2;
			addPlatFromPattern(platTypePos);
			patternLast = 2;
		}
		else{
			platTypePos.type = platform1;
			addPlatFromPattern(platTypePos);
			patternLast = 1;
		}
		
		patternLoopItr ++;
		
		if (patternLoopItr == 40)
			patternLoopItr = 0;
	}
	/// <summary>
	/// testR runs 1 to 4: 1 gives platform1, 2 and 3 give platform2 and platform3 unless just used,
	/// and a 4 or a blocked repeat gives platform4.
	/// </summary>
	public void patternFour(){
		PlatTypePos platTypePos = new PlatTypePos();
		float testR = Mathf.Round(Random.Range(1,5));
		int height = getRandom();

		if (testR == 1) {
			platTypePos.type = platform1;
			platTypePos.height = height;
			addPlatFromPattern(platTypePos);
			patternLast = 1;
		}
		else if (testR == 2 && patternLast != 2) {
			platTypePos.type = platform2;
			platTypePos.height = height;
			addPlatFromPattern(platTypePos);
			patternLast = 2;
		}
		else if (testR == 3 && patternLast != 3){
			platTypePos.type = platform3;
			platTypePos.height = height;
			addPlatFromPattern(platTypePos);
			patternLast = 3;
		}
		else{
			platTypePos.type = platform4;
			platTypePos.height = height;
			addPlatFromPattern(platTypePos);
			patternLast = 4;
		}
		
		patternLoopItr ++;
		
		if (patternLoopItr == 40)
			patternLoopItr = 0;
	}
	/// <summary>
	/// testR runs 1 to 5. platform2 and platform5 are each barred right after either of them, and
	/// platform3 right after itself. A 1 gives platform1, while a 4 or any barred draw gives
	/// platform4.
	/// </summary>
	public void patternFive(){
		PlatTypePos platTypePos = new PlatTypePos();
		float testR = Mathf.Round(Random.Range(1,6));
		int height = getRandom();

		if (testR == 1) {
			platTypePos.type = platform1;
			platTypePos.height = height;
			addPlatFromPattern(platTypePos);
			patternLast = 1;
		}
		else if (testR == 2 && patternLast != 5 && patternLast != 2) {
			platTypePos.type = platform2;
			platTypePos.height = height;
			addPlatFromPattern(platTypePos);
			patternLast = 2;
		}
		else if (testR == 3 && patternLast != 3){
			platTypePos.type = platform3;
			platTypePos.height = height;
			addPlatFromPattern(platTypePos);
			patternLast = 3;
		}
		else if (testR == 5 && patternLast != 5 && patternLast != 2){
			platTypePos.type = platform5;
			platTypePos.height = height;
			addPlatFromPattern(platTypePos);
			patternLast = 5;
		}
		else{
			platTypePos.type = platform4;
			platTypePos.height = height;
			addPlatFromPattern(platTypePos);
			// The fallback stores 1 while placing platform4, and no pattern checks for 1, so it
			// bars nothing in the next call.
			patternLast = 1;
		}
		
		patternLoopItr ++;
		
		if (patternLoopItr == 40)
			patternLoopItr = 0;
	}
	/// <summary>
	/// testR runs 1 to 6. platform6, like platform3, is barred right after either platform3 or
	/// platform6, and the run lasts 38 platforms.
	/// </summary>
	public void patternSix(){
		PlatTypePos platTypePos = new PlatTypePos();
		float testR = Mathf.Round(Random.Range(1,7));
		int height = getRandom();

		if (testR == 1) {
			platTypePos.type = platform1;
			platTypePos.height = height;
			addPlatFromPattern(platTypePos);
			patternLast = 1;
		}
		else if (testR == 2 && patternLast != 5 && patternLast != 2) {
			platTypePos.type = platform2;
			platTypePos.height = height;
			addPlatFromPattern(platTypePos);
			patternLast = 2;
		}
		else if (testR == 3 && patternLast != 6 && patternLast != 3){
			platTypePos.type = platform3;
			platTypePos.height = height;
			addPlatFromPattern(platTypePos);
			patternLast = 3;
		}
		else if (testR == 5 && patternLast != 5 && patternLast != 2){
			platTypePos.type = platform5;
			platTypePos.height = height;
			addPlatFromPattern(platTypePos);
			patternLast = 5;
		}
		else if (testR == 6 && patternLast != 6 && patternLast != 3){
			platTypePos.type = platform6;
			platTypePos.height = height;
			addPlatFromPattern(platTypePos);
			patternLast = 6;
		}
		else{
			platTypePos.type = platform4;
			platTypePos.height = height;
			addPlatFromPattern(platTypePos);
			patternLast = 1;
		}
		
		patternLoopItr ++;
		
		if (patternLoopItr == 38)
			patternLoopItr = 0;
	}
	public void patternSeven(){
		// introduce platform4
		PlatTypePos platTypePos = new PlatTypePos();
		// testR runs 1 to 5; a 1, a 4 or any barred draw places platform4 and records patternLast
		// as 1.
		float testR = Mathf.Round(Random.Range(1,6));
		int height = getRandom();

		if (testR == 2 && patternLast != 2) {
			platTypePos.type = platform2;
			platTypePos.height = height;
			addPlatFromPattern(platTypePos);
			patternLast = 2;
		}
		else if (testR == 3 && patternLast != 3){
			platTypePos.type = platform3;
			platTypePos.height = height;
			addPlatFromPattern(platTypePos);
			patternLast = 3;
		}
		else if (testR == 5 && patternLast != 5 && patternLast != 2){
			platTypePos.type = platform5;
			platTypePos.height = height;
			addPlatFromPattern(platTypePos);
			patternLast = 5;
		}
		else if (testR == 6 && patternLast != 6 && patternLast != 3){
			platTypePos.type = platform6;
			platTypePos.height = height;
			addPlatFromPattern(platTypePos);
			patternLast = 6;
		}
		else{
			platTypePos.type = platform4;
			platTypePos.height = height;
			addPlatFromPattern(platTypePos);
			patternLast = 1;
		}
		
		patternLoopItr ++;

		if (patternLoopItr == 38)
			patternLoopItr = 0;
	}
	/// <summary>
	/// platform4 has its own draw (4) and stores 4. platform2 and platform3 are barred after either
	/// of them and platform5 after 3 or 5, while a 1 or a barred draw gives platform1.
	/// </summary>
	public void patternEight(){

		PlatTypePos platTypePos = new PlatTypePos();
		float testR = Mathf.Round(Random.Range(1,6));
		int height = getRandom();
		
		if (testR == 2 && patternLast != 3 && patternLast != 2) {
			platTypePos.type = platform2;
			platTypePos.height = height;
			addPlatFromPattern(platTypePos);
			patternLast = 2;
		}
		else if (testR == 3 && patternLast != 3 && patternLast != 2){
			platTypePos.type = platform3;
			platTypePos.height = height;
			addPlatFromPattern(platTypePos);
			patternLast = 3;
		}
		else if (testR == 4){
			platTypePos.type = platform4;
			platTypePos.height = height;
			addPlatFromPattern(platTypePos);
			patternLast = 4;
		}
		else if (testR == 5 && patternLast != 3 && patternLast != 5){
			platTypePos.type = platform5;
			platTypePos.height = height;
			addPlatFromPattern(platTypePos);
			patternLast = 5;
		}
		else{
			platTypePos.type = platform1;
			platTypePos.height = height;
			addPlatFromPattern(platTypePos);
			patternLast = 1;
		}
		
		patternLoopItr ++;
		
		if (patternLoopItr == 30)
			patternLoopItr = 0;

	}
	public void patternNine(){

		PlatTypePos platTypePos = new PlatTypePos();
		// testR runs 1 to 7. Draws 4 and 5 both place platform4 under different bars, and a 1 or a
		// barred draw places platform1.
		float testR = Mathf.Round(Random.Range(1,8));
		// Height comes straight from Random.Range(-1, 5), an integer from -1 to 4, instead of
		// getRandom, so previousRandom is not toggled here.
		int height = Random.Range(-1, 5);
		
		if (testR == 2 && patternLast != 3 && patternLast != 2) {
			platTypePos.type = platform2;
			platTypePos.height = height;
			addPlatFromPattern(platTypePos);
			patternLast = 2;
		}
		else if (testR == 3 && patternLast != 3 && patternLast != 2){
			platTypePos.type = platform3;
			platTypePos.height = height;
			addPlatFromPattern(platTypePos);
			patternLast = 3;
		}
		else if (testR == 4 && patternLast != 4 && patternLast != 2){
			platTypePos.type = platform4;
			platTypePos.height = height;
			addPlatFromPattern(platTypePos);
			patternLast = 4;
		}
		else if (testR == 5 && patternLast != 3 && patternLast != 5){
			platTypePos.type = platform4;
			platTypePos.height = height;
			addPlatFromPattern(platTypePos);
			patternLast = 4;
		}
		else if (testR == 6 && patternLast != 3 && patternLast != 5){
			platTypePos.type = platform5;
			platTypePos.height = height;
			addPlatFromPattern(platTypePos);
			patternLast = 5;
		}
		else if (testR == 7 && patternLast != 4 && patternLast != 6){
			platTypePos.type = platform6;
			platTypePos.height = height;
			addPlatFromPattern(platTypePos);
			patternLast = 6;
		}
		else{
			platTypePos.type = platform1;
			platTypePos.height = height;
			addPlatFromPattern(platTypePos);
			patternLast = 1;
		}
		
		patternLoopItr ++;
		
		if (patternLoopItr == 30)
			patternLoopItr = 0;
	}

	public void patternTen(){
		
		PlatTypePos platTypePos = new PlatTypePos();
		// testR runs 3 to 7, so platform2 and platform3 no longer appear, and a 3 always falls
		// through to platform1.
		float testR = Mathf.Round(Random.Range(3,8));
		int height = Random.Range(-1, 5);
		
		if (testR == 4 && patternLast != 4 && patternLast != 2){
			platTypePos.type = platform4;
			platTypePos.height = height;
			addPlatFromPattern(platTypePos);
			patternLast = 4;
		}
		else if (testR == 5 && patternLast != 3 && patternLast != 5){
			platTypePos.type = platform4;
			platTypePos.height = height;
			addPlatFromPattern(platTypePos);
			patternLast = 4;
		}
		else if (testR == 6 && patternLast != 3 && patternLast != 5){
			platTypePos.type = platform5;
			platTypePos.height = height;
			addPlatFromPattern(platTypePos);
			patternLast = 5;
		}
		else if (testR == 7 && patternLast != 4 && patternLast != 6){
			platTypePos.type = platform6;
			platTypePos.height = height;
			addPlatFromPattern(platTypePos);
			patternLast = 6;
		}
		else{
			platTypePos.type = platform1;
			platTypePos.height = height;
			addPlatFromPattern(platTypePos);
			patternLast = 1;
		}
		
		patternLoopItr ++;
		
		if (patternLoopItr == 30)
			patternLoopItr = 0;
	}

	/// <summary>
	/// testR is 6 or 7: platform5 unless the last was 3 or 5, platform6 unless it was 4 or 6, else
	/// platform4. Because the fallback stores 4, a 7 right after it gives platform4 again.
	/// </summary>
	public void patternEleven(){
		
		PlatTypePos platTypePos = new PlatTypePos();
		float testR = Mathf.Round(Random.Range(6,8));
		int height = Random.Range(-1, 5);
		
		if (testR == 6 && patternLast != 3 && patternLast != 5){
			platTypePos.type = platform5;
			platTypePos.height = height;
			addPlatFromPattern(platTypePos);
			patternLast = 5;
		}
		else if (testR == 7 && patternLast != 4 && patternLast != 6){
			platTypePos.type = platform6;
			platTypePos.height = height;
			addPlatFromPattern(platTypePos);
			patternLast = 6;
		}
		else{
			platTypePos.type = platform4;
			platTypePos.height = height;
			addPlatFromPattern(platTypePos);
			patternLast = 4;
		}
		
		patternLoopItr ++;
		
		if (patternLoopItr == 30)
			patternLoopItr = 0;
	}

	/// <summary>
	/// Switches range on every call; Random.Range(1, 3) with ints yields 1 or 2.
	/// </summary>
	public int getRandom(){
		if (previousRandom) {
			previousRandom = false;
			return Random.Range (-1, -3);
		} else {
			previousRandom = true;
			return Random.Range (1, 3);
		}

	}



}
