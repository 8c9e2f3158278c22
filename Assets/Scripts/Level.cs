using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Scene-wide controller; Awake stores this in levelInstance, so the static sound and restart
/// helpers act on the most recently awakened Level and need one per scene.
/// </summary>
public class Level : MonoBehaviour
{
	//number of orbs in the level
	public static int levelOrbs;
	//if the level has been completed
	public static bool isComplete = false;
	public static string currentLevel;
	public static string currentChapter;
	public static Level levelInstance;
	//if we should wait for an action before the level should end
	public static bool isWaitingEndingAction;
	//counter used when the player is dead
	private float currentDeadTime;

	//time to wait when the player is dead to restart
	public float deadWaitTime = 1.0f;
	//time to wait before entering the ending portal
	public float waitBeforeEnd = 1.0f;

	//time to wait in the fade in, when it restarts when the player is dead
	public float restartFadeDelay = 0.1f;
	//time to flash the character when it dies
	public float deadFlashDuration = 0.1f;
	//the time to wait after it has flashed the character, dislaying it grey, and enabling it again
	public float deadFlashPostWaiting = 0.3f;

	//time for the fade in when it restarts when the player is dead
	public float restartFadeInDuration = 1.5f;
	//time for the fade in of the level
	public float fadeInDuration = 1.5f;
	//time for the fade out of the level
	public float fadeOutDuration = 1.5f;
	//time to wait before the level starts after a fade in
	public float fadeInDelay = 1.5f;
	//time after the fade in delay before the player regains control
	public float timeToRegainControl = 1.5f;
	/// <summary>
	/// Cleared when a play ends or restarts and set by onFadeFinish; planifyStart returns early
	/// while it is false, so a second restart during a fade is ignored.
	/// </summary>
	public static volatile bool isStarted = false;
	/// <summary>
	/// While false, Update stops level objects and starts the opening fade once; resetFlow clears
	/// it so the next Update runs that block again.
	/// </summary>
	public static bool isFadeStarted = false;

	public float endgameFadeTime = .5f;
	public float endGameFadeFinalAlpha = .6f;
	public float postEndGameFadeWaitTime = .5f;

	//the fade color for all the game screen fades
	public static Color fadeColor = Color.white;

	/// <summary>
	/// Filled by the level entities' own registration calls, so these lists only hold objects that
	/// registered after Awake created them.
	/// </summary>
	private List<SpawnReset> resettableObjects;
	private List<GameObject> destroyOnRestartObject;
	private List<ComponentEnabler> enablerComponents;
	private List<GameObject> particleEmitters;
	private List<AudioSource> loopableSoundEffects;
	private List<StopAnimationOnLevelComplete> stopAnimationOnLevelCompleteObjects;

	/// <summary>
	/// Set nowhere in this class.
	/// </summary>
	public static bool isRestarting = false;

	//the goal area (if it is a portal level)
	public static GameObject GoalArea;
	//the goal bonus area (if it is a portal level)
	public static GameObject GoalAreaBonus;

	//the moving eyes
	private GameObject MovingEyes;
	//the character follower for the eyes
	private GameObject CharacterFollowerForEyes;

	//the game timer object
	private GameObject TimerGO;
	//the background touch buttons
	private GameObject bgTouchButtonLeft;
	private GameObject bgTouchButtonRight;
	private GameObject bgTouchButtonUp;
	private GameObject bgTouchButtonDown;

	//background for button dive in case you are using an accelerometer
	private GameObject bgDive;
	//background for button jump in case you are using an accelerometer
	private GameObject bgJump;

	private GameObject cam;

	//filled world gold icon
	private GameObject smallWorldIcon;
	//current level label text
	private GameObject currentLevelGO;
	//current level record time
	private GameObject currentLevelRecordTimeGO;
	//small clock sprite
	private GameObject smallClock;

	//if this is a runner level
	private bool runnerMode;

	private GameObject spawnCircle;
	private GameObject GoalSize;
	private GameObject GoalCircle;
	private GameObject GoalHalo;
	private GameObject MainCamera;
	//google analytics v3 object
	private GoogleAnalyticsV3 googleAnalytics;

	/// <summary>
	/// Stays false until the first reset, so the spawn circle animation is skipped on the very
	/// first reset and played on every later one.
	/// </summary>
	private bool playedOnce;


	void Awake()
	{
		resettableObjects = new List<SpawnReset>();
		stopAnimationOnLevelCompleteObjects = new List<StopAnimationOnLevelComplete>();
		enablerComponents = new List<ComponentEnabler>();
		particleEmitters = new List<GameObject>();
		loopableSoundEffects = new List<AudioSource>();
		destroyOnRestartObject = new List<GameObject>();

		levelInstance = this;
		Common.isPaused = false;
		// Everything below assumes an object named "Character" with an InputHandler exists;
		// without it Awake throws before any other lookup.
		Player3D.instance = GameObject.Find("Character");
		runnerMode = Player3D.instance.GetComponent<InputHandler>().runnerMode;

		TimerGO = GameObject.Find("Timer");
		//Store the time goal for the level in the Timer component script for later comparison
		if (!runnerMode) {
			// A null or empty chapter falls back to the lookup by scene name alone.
			TimerGO.GetComponent<Timer>().timeGoal = string.IsNullOrEmpty(currentChapter) ? LevelList.getLevelGoalTime(Application.loadedLevelName) :
				LevelList.getLevelGoalTime(currentChapter, Application.loadedLevelName);
		}
		GoalArea = GameObject.Find("Goal Area");
		GoalAreaBonus = GameObject.Find("Goal Area Bonus");
		MovingEyes = GameObject.Find("MovingEyes");
		CharacterFollowerForEyes = GameObject.Find("CharacterFollowerForEyes");
		bgTouchButtonLeft = GameObject.Find("bgLeft");
		bgTouchButtonRight = GameObject.Find("bgRight");
		bgTouchButtonUp = GameObject.Find("bgUp");
		bgTouchButtonDown = GameObject.Find("bgDown");
		bgDive = GameObject.Find("bgDive");
		bgJump = GameObject.Find("bgJump");
		cam = GameObject.Find("UI Camera");
		smallWorldIcon = GameObject.Find("smallWorld");
		currentLevelGO = GameObject.Find("CurrentLevel");
		currentLevelRecordTimeGO = GameObject.Find("CurrentLevelRecordTime");
		smallClock = GameObject.Find("smallClock");
		spawnCircle = GameObject.Find("Character Spawn Circle");
		GoalSize = GameObject.Find("GoalSize");
		GoalCircle = GameObject.Find("GoalCircle");
		GoalHalo = GameObject.Find("GoalHalo");
		MainCamera = GameObject.Find("Main Camera");

		// Analytics is optional; when "GAv3" is absent googleAnalytics stays null and Start skips
		// logging.
		if (GameObject.Find("GAv3") != null){
			googleAnalytics = GameObject.Find("GAv3").GetComponent<GoogleAnalyticsV3>();
		} 
	}

	// Use this for initialization
	void Start ()
	{
		//The Character's background is a child of his own global object.
		Player3D.bgInstance = GameObject.Find("CharacterBackground");
		// Counted once at start; orbs added or removed later do not change levelOrbs.
		levelOrbs = GameObject.FindGameObjectsWithTag("Orb").Length;
		//The Target orbs that appear on the digital clockg at the upper right corner
		if (GameObject.Find("LabelTargetOrbs")) {
			GameObject.Find ("LabelTargetOrbs").GetComponent<UILabel>().text = levelOrbs.ToString();
		}
		Level.currentLevel = Application.loadedLevelName;
		//Resets the level at start.
		resetFlow();

		if (googleAnalytics != null){
			googleAnalytics.LogScreen(currentLevel);
		}
	}

	//Fades out all audio sources that have time as a variable
	//Does not affect the main menu/start audio source.

	public static void fadeOffLevelSounds(){
		if(isInLevel()){
			// Ramps volume from 1 to 0 over postEndGameFadeWaitTime, reusing the end-game wait as
			// the sound fade length.
			RunAndDestroyAction runAction = levelInstance.gameObject.AddComponent<RunAndDestroyAction>();
			runAction.init(() => {
				foreach (AudioSource levelSound in levelInstance.loopableSoundEffects) {
					levelSound.volume = runAction.currentValue;
				}
			}, levelInstance.postEndGameFadeWaitTime, 1,0);
		}
	}

	//Fades back in all audio sources that have time as a variable
	//Does not affect the main menu/start audio source.

	public static void fadeInLevelSounds(){
		if(isInLevel()){
			RunAndDestroyAction runAction = levelInstance.gameObject.AddComponent<RunAndDestroyAction>();
			runAction.init(() => {
				foreach (AudioSource levelSound in levelInstance.loopableSoundEffects) {
					levelSound.volume = runAction.currentValue;
				}
			}, levelInstance.postEndGameFadeWaitTime, 0,1);
		}
	}

	//Mutes out all audio sources that have time as a variable
	//Does not affect the main menu/start audio source.

	public static void muteLevelSounds()
	{
		if(isInLevel()){
			foreach (AudioSource levelSound in levelInstance.loopableSoundEffects) {
				levelSound.mute = true;
			}
		}
	}

	//Unmutes all audio sources that have time as a variable
	//Does not affect the main menu/start audio source.

	public static void unmuteLevelSounds(bool isForced = false)
	{
		// isForced bypasses both the level-name check and the pause check, which onFadeFinish
		// relies on.
		if((isInLevel() && !Common.isPaused) || isForced){
			foreach (AudioSource levelSound in levelInstance.loopableSoundEffects) {
				levelSound.mute = false;
				// Play restarts each source, so unmuting a source that was still playing starts it
				// over.
				levelSound.Play();
			}
		}
	}

	public static void setMaxVolumeToLevelSounds(){
		if(isInLevel()){
			foreach (AudioSource levelSound in levelInstance.loopableSoundEffects) {
				levelSound.volume = 1;
			}
		}
	}

//Testing to make sure the current level has an actual Chapter and LevelName.
//Application does not like other possible outcomes (chx.lv0 or chlv)
	public static bool isInLevel(){
		// Both substrings must appear, e.g. "ch01.lv03" passes, while a menu scene name without
		// them makes every sound helper a no-op.
		return Application.loadedLevelName.Contains("ch") && 
			Application.loadedLevelName.Contains(".lv");
	}
	
	public void addResettableObject(SpawnReset resettableObject)
	{
		resettableObjects.Add(resettableObject);
	}
	
	public void addObjectStopAnimationOnLevelComplete(StopAnimationOnLevelComplete stopAnimationOnLevelCompleteObject){
		stopAnimationOnLevelCompleteObjects.Add(stopAnimationOnLevelCompleteObject);
	}
	
	public void addComponentEnabler(ComponentEnabler componentEnabler){
		enablerComponents.Add(componentEnabler);
	}
	
	public void addDestroyOnRestartObject(GameObject obj){
		destroyOnRestartObject.Add(obj);
	}
	
	public void addLoopeableSoundEffect(AudioSource audioSource)
	{
		loopableSoundEffects.Add(audioSource);
	}
	
	public void removeLoopeableSoundEffect(AudioSource audioSource)
	{
		loopableSoundEffects.Remove(audioSource);
	}
	
	public void addParticleEmitter(GameObject emitter)
	{
		particleEmitters.Add(emitter);
	}
	
	// this method exists is to compensate for ShowHide not being able to take a method with parameters
	/// <summary>
	/// Reset game objects in the level (if they implement the SpawnReset abstract classs(level entities)
	/// </summary>
	public void restartLevelObjects()
	{
		//reset the tutorial helper so after each death the "press right" will appear again.
		Common.tutorialHelper = true;
		//makes sure the Press Right Tutorial shows up again in the 01 Spawn
		Tutorial.showPressRightTutorial = true;
		// Restores full volume in case a fade-out left the sources at 0; they stay muted until
		// onFadeFinish unmutes them.
		setMaxVolumeToLevelSounds ();
		EndGameAnimationControl.achievementCounter = 0;
		if(!runnerMode){
			LifeBonus.setlifeBonusColor(true);
			MainCamera.GetComponent<CameraFollow>().smoothDamping = 2.0f;
			smallWorldIcon.GetComponent<UISprite>().alpha = 0;
			currentLevelGO.GetComponent<UILabel>().alpha = 0;
			currentLevelRecordTimeGO.GetComponent<UILabel>().alpha = 0;
			currentLevelRecordTimeGO.GetComponent<CurrentLevelRecordTime>().getCurrentLevelRecordTime();
			smallClock.GetComponent<UISprite>().alpha = 0;
			if(playedOnce){
				// Starting the clip at 1.5 s replays only its tail on restarts rather than the
				// whole spawn circle animation.
				spawnCircle.animation["spawn circle"].time = 1.5f;
				spawnCircle.animation.Play("spawn circle");
			}
			GoalSize.gameObject.transform.localScale = Vector3.one;
			GoalCircle.gameObject.renderer.enabled = true;
			GoalHalo.animation.Rewind();
			GoalHalo.animation.Stop();
			playedOnce = true;
		}
		Common.isInsideVent = false;

		CharacterFollowerForEyes.transform.localScale = Vector3.one;

		Player3D.disableTrail();
		Player3D.resetOrbsPickedup();

		Death.unKill();	
		// All transforms are reset before any animation is reset, so no animation resumes while
		// another object is still at its old position.
		resettableObjects.ForEach(delegate(SpawnReset resetObject)
		{	
			resetObject.resetTransform();
		});
					
		resettableObjects.ForEach(delegate(SpawnReset resetObject)
		{	
			resetObject.resetAnimation();
		});
		
		stopAnimationOnLevelCompleteObjects.ForEach(delegate(StopAnimationOnLevelComplete stopObject){
			stopObject.setInMotion();
		});
		enablerComponents.ForEach(delegate(ComponentEnabler resetComponent){
			resetComponent.enableComponents();
		});
		// Emitters are activated first so their LevelTrigger components are on active objects when
		// reset.
		particleEmitters.ForEach(delegate(GameObject emitter){
			emitter.SetActive(true);
		});
		particleEmitters.ForEach(delegate(GameObject emitter){
			if (emitter.GetComponent<LevelTrigger>()) {
				emitter.GetComponent<LevelTrigger>().reset();
			}
		});
		
		CameraFollow cameraFollow = Camera.main.gameObject.GetComponent<CameraFollow>();
		cameraFollow.target = Player3D.instance.gameObject;
		cameraFollow.isCentered = false;
		cameraFollow.smoothFollow = false;

		if(runnerMode){
			// Runner levels refresh accelerometer support from the device on each reset; other
			// levels keep the stored value.
			Common.deviceSupportsAccelerometer = SystemInfo.supportsAccelerometer;
		}
		if(Common.deviceSupportsAccelerometer){
			// Touch controls show the four direction backgrounds; otherwise only dive and jump are
			// shown.
			if (InputHandler.isTouchControlsEnabled)
			{
				bgTouchButtonLeft.GetComponent<UISprite>().color = Color.white;
				bgTouchButtonRight.GetComponent<UISprite>().color = Color.white;
				bgTouchButtonUp.GetComponent<UISprite>().color = Color.white;
				bgTouchButtonDown.GetComponent<UISprite>().color = Color.white;
			}

			else{
				bgDive.GetComponent<UISprite>().color = Color.white;
				bgJump.GetComponent<UISprite>().color = Color.white;
			}

		}
	}
	
	public void stopLevelObjects()
	{
		resettableObjects.ForEach(delegate(SpawnReset resetObject)
		{	
			resetObject.stopAnimation();
		});
		
		enablerComponents.ForEach(delegate(ComponentEnabler resetComponent){
			resetComponent.disableComponents();
		});
		particleEmitters.ForEach(delegate(GameObject emitter){
			emitter.SetActive(false);
		});
	}

	public static void resetFlow()
	{
		isComplete = false;
		isStarted = false;
		isFadeStarted = false;
	}

	// Update is called once per frame
	void Update ()
	{
		//this little trick is here, because when the game is fresh opened, the timescale is one, so
		//it wouldn't stop on pause, because 0 != 1, so here we check if the fade is started, if not, we stop everything automatically
		//Could also be FALSE is complete for this check.
		if (!isFadeStarted) {		
			// Runs once per play: freezes entities and emitters until the opening fade ends.
			stopLevelObjects(); 
			Player3D.resetLifes ();

			// Skipped when a restart has already begun its own fade.
			if (!isStarted) {
				CameraFade.StartAlphaFade (fadeColor, true, fadeInDuration, fadeInDelay, onFadeFinish, resetElements);
				RunAndDestroyAfterTime a = gameObject.AddComponent<RunAndDestroyAfterTime> ();		
				// Gives control back fadeInDelay + timeToRegainControl after the start, e.g. 1.5 +
				// 1.5 = 3 seconds with the defaults.
				a.init (Player3D.reset, fadeInDelay + timeToRegainControl);
			}

			isFadeStarted = true;
		}	
		
		// Runs every frame, independent of the fade block above.
		checkLevelComplete();
	}
	
	private static void onFadeFinish()
	{	
		// Setting isStarted here is what allows the next planifyStart to run.
		isStarted = true;
		levelInstance.startTimer ();
		Player3D.reset();
		Player3D.enableTrail();
		IngamePanelManager.instance.enableGUI();
		EndGameGUI.scaleDownEndgameOverlay();
		if (Common.isSoundEnabled) {
			// Forced so the sources unmute even before the pause flag has been cleared elsewhere.
			unmuteLevelSounds(true);
			fadeInLevelSounds();
		} else {
			muteLevelSounds();
		}
	}
	
	public void resetElements()
	{
		//Stops the 15 second Everyplay recording if it is currently supported
		if (Everyplay.IsSupported()) {
			Everyplay.StopRecording();
		}
		Common.recordingComplete = true;
		resetTimer();
		resetOrbs();
		restartLevelObjects();

		//restart emitters
		foreach (GameObject emitter in levelInstance.destroyOnRestartObject) {
			Destroy(emitter);
		}
		
		levelInstance.destroyOnRestartObject.Clear();
		MovingEyes.GetComponent<CharacterSpriteEyes>().resetEyesDirection();
	}
	
	public void resetWithFadeIn()
	{
		// The reset runs through the fade callback, so objects are reset under the overlay before
		// the player sees them.
		CameraFade.StartAlphaFade (fadeColor, true, restartFadeInDuration, restartFadeDelay, onFadeFinish, resetElements);
	}
	
	private void startTimer()
	{
		Timer timer = TimerGO.GetComponent<Timer>();
		timer.startTimer();
	}
	
	private void resetTimer()
	{
		Timer timer = TimerGO.GetComponent<Timer>();
		timer.resetTime();
	}
	
	private void checkLevelComplete()
	{
		if (isComplete && isWaitingEndingAction) {
			cam.GetComponent<UICamera>().submitKey1 = Common.gamepadSubmitKey;
			Player3D.enterEndGamePortal();
			EndGameGUI.scaleUpEndgameOverlay ();			
			// Ends only after waitBeforeEnd seconds past the finish time; until then the portal
			// entry and overlay calls above repeat every frame.
			if (Time.time > (Player3D.finishTime + waitBeforeEnd)) {	
				setLevelCompleted(Level.currentLevel, true);
				// Overlay fades to endGameFadeFinalAlpha while the in-game UI fades from 1 to 0
				// over the same endgameFadeTime.
				IngamePanelManager.instance.fadeOverlay(endgameFadeTime, 0f, endGameFadeFinalAlpha);
				IngamePanelManager.instance.fadeInGameUIAlpha(endgameFadeTime,1, 0);
				// The end-game GUI appears after both fades plus the extra wait, 0.5 + 0.5 = 1
				// second with the defaults.
				RunAndDestroyAfterTime action = levelInstance.gameObject.AddComponent<RunAndDestroyAfterTime>();
				action.init(() => {
					IngamePanelManager.instance.setEndGameUIAlpha(1);	
					EndGameGUI.initGUI();
				}, postEndGameFadeWaitTime + endgameFadeTime);
				// Cleared so the completion block runs only once per finish.
				isWaitingEndingAction = false;
			}
		}
	}
	
	public static void setLevelCompleted(string levelId, bool isCompleted){
		// Stored under "FinishedLevel_" plus the level id, so the id must match the one passed to
		// checkLevelCompleted.
		PlayerPrefsX.SetBool("FinishedLevel_" + levelId, isCompleted);
	}
	
	public static bool checkLevelCompleted(string levelId){
		return PlayerPrefsX.GetBool("FinishedLevel_" +levelId);
	}
	
	public static void planifyStartFromDead()
	{
		planifyStart();
	}
	
	/// <summary>
	/// Fades out, then after fadeOutDuration resets the level through resetWithFadeIn.
	/// </summary>
	public static void planifyStart(bool isInEndGame = false)
	{
		//current play on level has to be started already
		if (!isStarted){
			return;
		}

		if (isInEndGame) {
			GameObject outerRing = GameObject.Find("OuterCircle"); 
			outerRing.animation.Stop();
		}

		//this helps the fade in animation to start
		isStarted = false;
		// Moves focus to a dummy button so no visible button keeps focus during the restart.
		UICamera.selectedObject = GameObject.Find("ButtonDummy");
		
		// A dead player's objects are not stopped again here.
		if (!Player3D.isDead) {
			levelInstance.stopLevelObjects();
		}
		isComplete = false;
		// Restores timeScale to 1, otherwise restarting from pause would leave the fade and timed
		// actions frozen.
		unpause(); 
		GoalSuctioner.suck = false;
		IngamePanelManager.instance.disableGUI();
		CameraFade.StartAlphaFade (fadeColor, false, levelInstance.fadeOutDuration);
		
		RunAndDestroyAfterTime action = levelInstance.gameObject.AddComponent<RunAndDestroyAfterTime>();
		action.init(() => {
			Player3D.resetVelocity();
			Player3D.resetLifes();
			levelInstance.resetWithFadeIn();
			IngamePanelManager.instance.setInPauseButtonsAlpha(0);	
			IngamePanelManager.instance.setPauseButtonIcon();
			if (isInEndGame) {
				IngamePanelManager.instance.setEndGameUIAlpha(0);
				IngamePanelManager.instance.setInGameUIAlpha(1);
			}
			
			// Focus is set again after the fade because UI changes in between may have moved it.
			UICamera.selectedObject = GameObject.Find("ButtonDummy");
		}, levelInstance.fadeOutDuration);		
		
		// Restores portal strength and reach each restart; GoalArea must exist, while the bonus
		// area may be null.
		GoalArea.GetComponent<PullerPusher>().power = 20000.0f;
		GoalArea.GetComponent<PullerPusher>().isPortal = true;
		GoalArea.GetComponent<SphereCollider>().radius = 24f;
		if (GoalAreaBonus != null) {
			GoalAreaBonus.GetComponent<PullerPusher>().power = 20000.0f;
			GoalAreaBonus.GetComponent<PullerPusher>().isPortal = true;
			GoalAreaBonus.GetComponent<SphereCollider>().radius = 24f;
		}
	}

	
	private static void unpause()
	{
		Time.timeScale = 1;
		Common.isPaused = false;
	}
	
	private static void resetOrbs()
	{
		GameObject[] orbs = GameObject.FindGameObjectsWithTag("Orb");
		
		foreach(GameObject orb in orbs)
		{
			orb.collider.enabled = true;
			// Every orb must have a parent carrying OrbFollow, or this throws.
			orb.transform.parent.GetComponent<OrbFollow>().setFollow(false);
		}
	}
}
