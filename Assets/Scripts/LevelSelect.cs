/*
 * Drives the chapter-select screen, a grid of six chapters with ch01 to ch03 on the top row and
 * ch-01 to ch-03 below, each showing ten level buttons. Awake finds the three shared direction
 * buttons, restores the saved chapter and enables its neighbours' arrows through selectChapter;
 * then loadAchievements refreshes trophies, labels, unlock state and the chapter clock.
 * loadAchievements also stores, in static fields, the first level without a time and whether all
 * ten have one. Update reads those fields to click that level once and, when isGoingToNextChapter
 * is set, to step on to the next chapter. menuMove shifts targetPosition by fixed offsets and
 * reruns the same refresh for the new chapter.
 */
using System.Globalization;
using UnityEngine;

public class LevelSelect : MonoBehaviour {

	/// <summary>
	/// Target offset of the screen; it starts at (0,128), the ch01 position, and each move method
	/// rebuilds it from targetPositionX and targetPositionY.
	/// </summary>
	Vector3 targetPosition = new Vector3(0, 128, 0);

	/// <summary>
	/// Integer copies of the target's x and y that the move methods accumulate into.
	/// </summary>
	int targetPositionX = 0;
	int targetPositionY = 128;
	
	/// <summary>
	/// Set from outside this class to request an automatic step to the next chapter; cleared once
	/// Update performs the step or when a level button is clicked.
	/// </summary>
	public static bool isGoingToNextChapter = false;
	
	public float fadeInDuration = 1.5f;
	public float transitionSpeed;
	/// <summary>
	/// Seconds since scene load that Update waits before taking the automatic chapter step.
	/// </summary>
	public float timeGoToNextChapter = 1.0f;
	
	/// <summary>
	/// Offsets per grid step: one column is 764 units in x and one row is 220 units in y.
	/// </summary>
	public int moveXvalue = 764;
	public int moveYvalue = 220;
	
	public static UnityEngine.Color fadeColor = UnityEngine.Color.white;
	
	/// <summary>
	/// Found by name in Awake and held statically so the static selectChapter can toggle them; the
	/// world-type button serves as both Up and Down.
	/// </summary>
	public static GameObject buttonWorldType;
	public static GameObject buttonLeft;
	public static GameObject buttonRight;
	
	/// <summary>
	/// Written by loadAchievements and read by Update. currentLevel is the two-digit number of the
	/// first level without a time, or empty when all ten have one. clickCurrentLevel lets Update
	/// click that level only once per refresh, and allLevelsBeaten gates the chapter step.
	/// </summary>
	private static bool clickCurrentLevel = true;
	private static string currentLevel = string.Empty;
	private static bool allLevelsBeaten = true;
	
	private static LevelSelect instance;
	
	/// <summary>
	/// Returns the instance that Awake set, or creates a new GameObject carrying this component
	/// when none exists.
	/// </summary>
	public static LevelSelect Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new GameObject("LevelSelect").AddComponent<LevelSelect>();
			}
			return instance;
		}
	}
	
	void Start()
	{
		// Runs after Awake, which has already restored and saved the chapter; this reload only
		// affects later reads.
		if (PlayerPrefs.HasKey("currentChapter"))
		{
			Level.currentChapter = PlayerPrefs.GetString("currentChapter");
		}
	}

	/// <summary>
	/// Order matters here: the direction buttons must be found before selectChapter toggles them,
	/// and the chapter must be chosen before loadAchievements reads Level.currentChapter.
	/// </summary>
	void Awake () {
		// if HAS NO CABLE, HAS NO GAMEPAD
		if(Input.GetJoystickNames().Length > 0)
		{
			Common.supportsGamepad = true;
		}
		else{
			Common.supportsGamepad = false;
		}

		// fadeInDelay is the public field declared at the end of the class.
		CameraFade.StartAlphaFade(fadeColor, true, fadeInDuration, fadeInDelay);
		
		instance = this;

		buttonWorldType = GameObject.Find("Button World Type");
		buttonLeft = GameObject.Find("Button Left");
		buttonRight = GameObject.Find("Button Right");
		
		// A restarted game reopens the chapter saved last.
		if (Level.currentChapter == null && PlayerPrefs.HasKey("currentChapter"))
		{
			Level.currentChapter = PlayerPrefs.GetString("currentChapter");
		}
		// With no chapter known, ch01 is chosen and no move is needed because the default target
		// is already the ch01 position; a restored chapter also moves the target to its grid cell.
		if (Level.currentChapter == null) 
		{
			selectChapter("ch01");
		}
		else
		{
			selectChapter(Level.currentChapter);
			positionLevelSelect(Level.currentChapter);
		}
		
		loadAchievements();
		// Links gamepad navigation when not on iPhone and the right button exists: up from Right,
		// or a failed selection, goes to World Type, and right from World Type leads back to
		// Right.
		if (Common.isNotIPhone && GameObject.Find ("Button Right") != null) {
			GameObject.Find ("Button Right").GetComponent<UIButtonKeys3D> ().onUp = GameObject.Find ("Button World Type");
			GameObject.Find ("Button Right").GetComponent<UIButtonKeys3D> ().selectOnFail = GameObject.Find ("Button World Type");

			if(GameObject.Find ("Button World Type") != null)
			{
					GameObject.Find ("Button World Type").GetComponent<UIButtonKeys3D> ().onRight = GameObject.Find ("Button Right");
			}
		
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		// Runs once per request, after timeGoToNextChapter seconds and only if loadAchievements
		// found every level timed. It sends OnClick to the direction buttons with sound muted,
		// then restores the previous sound setting. From ch03 it sends two Left clicks and then a
		// World Type click; any other chapter gets one Right click.
		if (isGoingToNextChapter && 
		    Time.timeSinceLevelLoad > timeGoToNextChapter &&
		    allLevelsBeaten) 
		{
			bool oldSoundEnabled = Common.isSoundEnabled;
			Common.isSoundEnabled = false;
			
			if (Level.currentChapter == "ch03") {
				buttonLeft.SendMessage ("OnClick"); 
				buttonLeft.SendMessage ("OnClick"); 
				buttonWorldType.SendMessage ("OnClick"); 
				
			} else {			
				
				buttonRight.SendMessage ("OnClick"); 
			}		
			
			Common.isSoundEnabled = oldSoundEnabled;
			
			isGoingToNextChapter = false;			

		} 
		
		// Clicks the first untimed level's button once per loadAchievements, with sound muted;
		// LevelSelectButton.OnClick only shows a level's Play button on a first click rather than
		// loading it. The flag flips even when the level is locked, so no retry happens.
		if (clickCurrentLevel && currentLevel != string.Empty) {
			if (LevelList.isLevelUnlocked(Level.currentChapter, currentLevel)) {
				bool oldSoundEnabled = Common.isSoundEnabled;
				
				Common.isSoundEnabled = false;
				
				
				GameObject.Find("Button " + currentLevel).gameObject.SendMessage("OnClick");
				
				Common.isSoundEnabled = oldSoundEnabled;				
			}
			// invert value = same as negation
			clickCurrentLevel = !clickCurrentLevel;
		}
		
	}
	
	/// <summary>
	/// Moves one cell in the chapter grid: Right and Left change the column within a row, and Up
	/// and Down switch between ch0N and ch-0N. A direction with no neighbour changes nothing,
	/// though loadAchievements still refreshes. Example: from ch02, Down adds 220 to
	/// targetPositionY (128 to 348) and selects ch-02.
	/// </summary>
	public void menuMove (Dir direction) {
		switch (Level.currentChapter)
		{
		case "ch01":
			if(direction == Dir.Right) 
			{
				moveRight();
				selectChapter("ch02");
			}
			else if(direction == Dir.Down)
			{
				moveDown();
				selectChapter("ch-01");
			}		
			
			break;
			
		case "ch02":
			if(direction == Dir.Left)
			{
				moveLeft();
				selectChapter("ch01");
			}
			else if(direction == Dir.Right) 
			{
				moveRight();
				selectChapter("ch03");	
			}
			else if(direction == Dir.Down)
			{
				moveDown();
				selectChapter("ch-02");
			}
			
			break;
			
		case "ch03":		
			if(direction == Dir.Left)
			{
				moveLeft();
				selectChapter("ch02");
			}
			else if(direction == Dir.Down)
			{
				moveDown();
				selectChapter("ch-03");
			}
			break;		
		case "ch-01":
			if(direction == Dir.Up)
			{
				moveUp();
				selectChapter("ch01");
			}
			else if(direction == Dir.Right) 
			{
				moveRight();
				selectChapter("ch-02");
			}		
			
			break;
			
		case "ch-02":
			if(direction == Dir.Up)
			{
				moveUp();
				selectChapter("ch02");
			}
			else if(direction == Dir.Left)
			{
				moveLeft();
				selectChapter("ch-01");
			}
			else if(direction == Dir.Right)
			{
				moveRight();
				selectChapter("ch-03");			
			}
			
			break;
			
		case "ch-03":		
			if(direction == Dir.Up)
			{
				moveUp();
				selectChapter("ch03");
			}
			else if(direction == Dir.Left)
			{
				moveLeft();
				selectChapter("ch-02");
			}
			break;
		}
		
		loadAchievements();
	}
	
	/// <summary>
	/// Replays, from the ch01 default, the moves menuMove would make to reach the chapter; e.g.
	/// ch-03 moves right twice and down once, giving x -1528 and y 348. Chapters outside the grid,
	/// such as ch04, leave the target unchanged.
	/// </summary>
	private void positionLevelSelect(string currentChapter) {
		switch (currentChapter)
		{
			case "ch01":
				// default screen
				break;
			
			case "ch02":
				moveRight();
				break;
			
			case "ch03":
				moveRight();
				moveRight();
				break;
			
			case "ch-01":
				moveDown();
				break;
			
			case "ch-02":
				moveRight();
				moveDown();
				break;
			
			case "ch-03":
				moveRight();
				moveRight();
				moveDown();
				break;
		}		
	}


	

	
	/// <summary>
	/// Shows only the arrows that lead to a neighbour in the grid, then stores the chapter in
	/// Level.currentChapter and in PlayerPrefs. An unknown chapter matches no case, so the buttons
	/// keep their last state while the chapter is still saved.
	/// </summary>
	private static void selectChapter (string chapter) {
		switch (chapter)
		{
		case "ch01":
			enableDirectionButtons(false, true, false, true);
			break;
			
		case "ch02":
			enableDirectionButtons(false, true, true, true);
			break;
			
		case "ch03":
			enableDirectionButtons(false, true, true, false);
			break;
			
		case "ch-01":
			enableDirectionButtons(true, false, false, true);
			break;
			
		case "ch-02":
			enableDirectionButtons(true, false, true, true);
			break;
			
		case "ch-03":
			enableDirectionButtons(true, false, true, false);
			break;
		
		}
		
		// update player pref
		Level.currentChapter = chapter;
		PlayerPrefs.SetString ("currentChapter", chapter);
	}
	
	/// <summary>
	/// One button serves both vertical directions, so Up wins when both flags are set; none of
	/// selectChapter's calls sets both.
	/// </summary>
	private static void enableDirectionButtons(bool enableUp, bool enableDown, bool enableLeft, bool enableRight) {
		// if UP should be enabled (DOWN false)
		if (enableUp) {
			// enable the "BUTTON_WORLD_TYPE" but make it move UP
			buttonWorldType.GetComponent<MoveInLevelSelectButton> ().moveDirection = Dir.Up;
			NGUITools.SetActive(buttonWorldType, true);
		} else if (enableDown) {
			// enable the "BUTTON_WORLD_TYPE" but make it move DOWN
			buttonWorldType.GetComponent<MoveInLevelSelectButton> ().moveDirection = Dir.Down;
			NGUITools.SetActive(buttonWorldType, true);
		} else {
			// if none the "BUTTON_WORLD_TYPE" should be disabled
			NGUITools.SetActive(buttonWorldType, false);			
		}
		
		// if LEFT should be enabled
		NGUITools.SetActive(buttonLeft, enableLeft);
		
		// if RIGHT should be enabled	
		NGUITools.SetActive(buttonRight, enableRight);
		
	}
	
	/// <summary>
	/// Rebuilds the ten level buttons of the current chapter and the chapter clock. It resets
	/// currentLevel and clickCurrentLevel so that Update auto-clicks again. It unlocks level 10
	/// first when levels 01 to 09 all have times, so the loop below already sees it as unlocked.
	/// </summary>
	private static void loadAchievements() {
		allLevelsBeaten = true;

		GameObject levelObjTime;
		GameObject levelObjGathering;
		GameObject levelObjUnharm;
		GameObject levelObjPerfect;
		
		GameObject levelLabelObj;
		
		
		string state;
		GameObject lvl;
		
		string level;
		float chapterTimeRecord = 0;
		string formatted;
		
		currentLevel = string.Empty;
		clickCurrentLevel = true;
		
		// Fixed at ten, the length of every chapter in LevelList.
		int lenChapter = 10;
		int perfectNumber = 0;
		
		
		if (LevelList.firstNineLevelsBeat(Level.currentChapter))
		{
			LevelList.unlockLevel(Level.currentChapter, "10");
		}

		for (int i = 1; i <= lenChapter; i++)
		{
			level = i.ToString("00");
						
			levelObjTime = GameObject.Find("Button " + level + "/Time");
			levelObjGathering = GameObject.Find("Button " + level + "/Gathering");
			levelObjUnharm = GameObject.Find("Button " + level + "/Unharm");
			levelObjPerfect = GameObject.Find("Button " + level + "/Perfect");
			
			levelLabelObj = GameObject.Find("Button " + level + "/Label");
			
			// sets alpha for each trophy
			setTrophyAlpha (levelObjTime, TrophyType.TIME, level);
			setTrophyAlpha (levelObjGathering, TrophyType.GATHERING, level);
			setTrophyAlpha (levelObjUnharm, TrophyType.UNHARM, level);
			// Counts levels whose Perfect trophy is held; all ten are needed for the perfect
			// achievement below.
			perfectNumber += setTrophyAlpha (levelObjPerfect, TrophyType.PERFECT, level) ? 1 : 0;
			setLevelLabelAlpha (levelLabelObj, level);
			
			// sets the alpha for the last level state, and store the first incompleted level name:
			state = Level.currentChapter + ".lv" + level;
      
			float levelGameCenterTime = GamingNetworkHandler.getLevelTime("LevelTime_" + state);
			// value if not login
			if(levelGameCenterTime == float.MaxValue) { levelGameCenterTime = 0; }		
			// A level with no time blocks both the chapter clock and the automatic chapter step,
			// and the first such level becomes the one Update clicks.
			if (levelGameCenterTime == 0) {
				allLevelsBeaten = false;
				if (currentLevel == string.Empty) {
					currentLevel = level;
				}

			} 
			
			// buttons to play levels
			lvl = GameObject.Find("Button " + level + "/Play");
			GameObject levelNumber =  GameObject.Find("Button " + level + "/Label");
			
			// Locked levels hide their label, show the Play sprite at the button's origin and
			// disable the button. Unlocked ones hide that sprite, shift it 4 units right, and
			// fully light the label only when the level is completed. This overrides the label
			// alpha that setLevelLabelAlpha set above.
			if (LevelList.isLevelUnlocked(Level.currentChapter, level)) {
        
				if(Level.checkLevelCompleted(Level.currentChapter + ".lv" + level)){
					levelNumber.GetComponent<UILabel>().alpha = 1;
					
					// playable = lit
				} else {
					levelNumber.GetComponent<UILabel>().alpha = 0.5f;
					// playable = not lit
				}
				lvl.transform.localPosition = new Vector3(4f,0,0);
				lvl.GetComponent<UISprite>().enabled = false;
				// if unlocked, enable it
				GameObject.Find("Button " + level).GetComponent<UIButton>().state = UIButtonColor.State.Normal;

				GameObject.Find("Button " + level).GetComponent<UIButton>().enabled = true;
				
				
			} else {
				levelNumber.GetComponent<UILabel>().alpha = 0;
				
				lvl.transform.localPosition = Vector3.zero;
				lvl.GetComponent<UISprite>().enabled = true;
				
				GameObject.Find("Button " + level).GetComponent<UIButton>().state = UIButtonColor.State.Disabled;
				GameObject.Find("Button " + level).GetComponent<UIButton>().enabled = false;
			}
      
			// first level is always unlocked
			if (Level.currentChapter == "ch01" && level == "01") {
				// Also writes the unlock flag so later reads agree, and re-enables the button
				// after the locked branch above may have disabled it.
				LevelList.unlockLevel(Level.currentChapter, level);
				      
				lvl.transform.localPosition = new Vector3(4f,0,0);
				lvl.GetComponent<UISprite>().enabled = false;
				// if unlocked, enable it
				GameObject.Find("Button " + level).GetComponent<UIButton>().state = UIButtonColor.State.Normal;
				GameObject.Find("Button " + level).GetComponent<UIButton>().enabled = true;
			}
		
			// Summed over all ten levels, with missing times adding zero; the total is used only
			// when every level is timed.
			chapterTimeRecord += levelGameCenterTime;  
		}
		// when beat all levels, it enables chapter clock and sums the time of each beaten level
		if (allLevelsBeaten) {
			// Both strings come from the same total: with 312.456 the display becomes "312'46" and
			// the uploaded score becomes "31246", hundredths without the separator.
			float gameCenterTimeFormatted = chapterTimeRecord;
			
			formatted = string.Format(CultureInfo.InvariantCulture, "{0:00.00}", chapterTimeRecord);
			string levelViewTimeFormatted = formatted.Replace(".", "'");
			
			formatted = string.Format(CultureInfo.InvariantCulture, "{0:00.00}", gameCenterTimeFormatted);
			string ChapterTimeString = formatted.Replace(".", string.Empty);
      
      // only upload when is logged-in
      if(Common.isOnline) {
        
        // Only when online: unlocks the chapter's achievement, uploads the total, and adds the
        // perfect achievement when all ten Perfect trophies are held.
        GamingNetworkHandler.unlockAchievement(Level.currentChapter);
        GamingNetworkHandler.uploadCurrentScore (ChapterTimeString);
        if (perfectNumber >= lenChapter ) {
				 GamingNetworkHandler.unlockAchievement(Level.currentChapter + Common.achievementPerfectSufix); 
         
       
        }
      
      }

      // The clock and record are shown whether or not the player is online.
      GameObject.Find("ChapterTimeRecord").GetComponent<UILabel>().text = levelViewTimeFormatted;
			GameObject.Find("WorldClock").GetComponent<UISprite>().alpha = 1;
			
			// unlock LevelSelect Chapter Levels in order to use level.next To next level, and
			// goes to next level, level load scene, and showVictory is enabled in proper direction
			LevelList.unlockLevels(Level.currentChapter);
		} else {
			
			// disable chapter clock and label record
			GameObject.Find("ChapterTimeRecord").GetComponent<UILabel>().text = string.Empty;
			GameObject.Find("WorldClock").GetComponent<UISprite>().alpha = 0;
		}
	}
	
	/// <summary>
	/// Completed levels get a fully lit label and others half alpha; loadAchievements may overwrite
	/// this for locked levels.
	/// </summary>
	private static void setLevelLabelAlpha (GameObject label, string lvl) {
		string state = Level.currentChapter + ".lv" + lvl;
		
		if (Level.checkLevelCompleted(state)) {
				label.GetComponent<UILabel>().alpha = 1;		
		} else {
				label.GetComponent<UILabel>().alpha = 0.5f;
		}
		
  }
	
	/// <summary>
	/// Shows a held trophy at full alpha and others at half, and returns whether it is held so the
	/// caller can count Perfect trophies. trophyType is one of the TrophyType strings, and the key
	/// looks like "ch01.lv04".
	/// </summary>
	private static bool setTrophyAlpha (GameObject achievementObject, string trophyType, string lvl) {
		// sets alpha for each trophy
		string state = Level.currentChapter + ".lv" + lvl;

		if (GamingNetworkHandler.getTrophy(trophyType, state)) {
			achievementObject.GetComponent<UISprite>().alpha = 1;
			return true;		
		} else {
			achievementObject.GetComponent<UISprite>().alpha = 0.5f;
      return false;
		}
		
	}

	
	/// <summary>
	/// Moving right shifts the target left by one column: from 0, one step gives -764 and two give
	/// -1528; moveLeft undoes it.
	/// </summary>
	void moveRight() {
		targetPositionX -= moveXvalue;
		
		targetPosition = new Vector3(targetPositionX, targetPosition.y, targetPosition.z);
	}
	
	void moveLeft() {
		targetPositionX += moveXvalue;
		
		targetPosition = new Vector3(targetPositionX, targetPosition.y, targetPosition.z);
	}
	
	void moveUp() {
		targetPositionY -= moveYvalue;
		
		targetPosition = new Vector3(targetPosition.x, targetPositionY, targetPosition.z);
		
	}
	
	/// <summary>
	/// Moving down raises y by one row, from 128 to 348; moveUp lowers it back.
	/// </summary>
	void moveDown() {
		targetPositionY += moveYvalue;
		
		targetPosition = new Vector3(targetPosition.x, targetPositionY, targetPosition.z);
	}
	

  /// <summary>
  /// Delay passed to CameraFade.StartAlphaFade in Awake; as a public field it can be set in the
  /// inspector.
  /// </summary>
  public float fadeInDelay;
}
