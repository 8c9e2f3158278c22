/*
 * Toggles pause for the level. Each click flips Common.isPaused and swaps the play/pause icon, the
 * pause buttons, the level info, the endgame overlay, the music volume and level sound muting. It
 * also selects a button for gamepad navigation. Time.timeScale changes on the next Update, not in
 * OnClick. Update also lets Escape or Menu toggle pause and, while paused with nothing selected,
 * selects a button once controller or key input starts.
 */
using UnityEngine;

public class btnPause : MonoBehaviour
{
	public UIKeyNavigation selectOnGamepadPause;
	public GameObject selectOnEndGame;
	public GameObject selectOnBonusEndGame;
	public GameObject selectOnGamepadUnpause;
	
	public float overlayAlpha = 0.5f;
	
	private bool wasClickedButton = false;
	
	GameObject Music;
	private GameObject cam;
	
	private GameObject currentLevelGO;
	private GameObject smallWorld;
	private GameObject currentLevelRecordTimeGO;
	private GameObject smallClock;
	
	void Awake(){
		Music = GameObject.Find("Music");
		cam=GameObject.Find("UI Camera");
		// The level label, world icon, record time and clock are found only outside runner mode;
		// OnClick checks runnerMode again before touching them.
		if(!GameObject.Find("Character").GetComponent<InputHandler>().runnerMode){
			currentLevelGO = GameObject.Find("CurrentLevel");
			currentLevelGO.GetComponent<UILabel>().alpha = 0;
			smallWorld = GameObject.Find("smallWorld");
			smallWorld.GetComponent<UISprite>().alpha = 0;
			
			currentLevelRecordTimeGO = GameObject.Find("CurrentLevelRecordTime");
			currentLevelRecordTimeGO.GetComponent<UILabel>().alpha = 0;
			smallClock = GameObject.Find("smallClock");
			smallClock.GetComponent<UISprite>().alpha = 0;
		}
	}
	
	void OnClick(){
		// Clicks do nothing once the level is complete.
		if(!Level.isComplete){
			// This branch follows the state before the toggle, so true here means the click
			// resumes play.
			if (Common.isPaused)
			{
				IngamePanelManager.instance.setPauseButtonIcon();
				IngamePanelManager.instance.setInPauseButtonsAlpha(0);				
				if(!Player3D.instance.GetComponent<InputHandler>().runnerMode){
					currentLevelGO.GetComponent<UILabel>().alpha = 0;
					smallWorld.GetComponent<UISprite>().alpha = 0;
					
					currentLevelRecordTimeGO.GetComponent<UILabel>().alpha = 0;
					smallClock.GetComponent<UISprite>().alpha = 0;
				}
				UICamera.selectedObject = this.selectOnGamepadUnpause;
				EndGameGUI.scaleDownEndgameOverlay();
				if(Music != null){
					Music.audio.volume = 1;
				}
			}else{
				cam.GetComponent<UICamera>().submitKey1 = Common.gamepadSubmitKey;
				IngamePanelManager.instance.setPlayButtonIcon();
				IngamePanelManager.instance.setInPauseButtonsAlpha(1);
				if(!Player3D.instance.GetComponent<InputHandler>().runnerMode){
					currentLevelGO.GetComponent<UILabel>().alpha = 1;
					smallWorld.GetComponent<UISprite>().alpha = 1;
					// The record time and clock appear only when a record exists, meaning
					// levelTime is not 0.
					if(currentLevelRecordTimeGO.GetComponent<CurrentLevelRecordTime>().levelTime != 0){
						currentLevelRecordTimeGO.GetComponent<UILabel>().alpha = 1;
						smallClock.GetComponent<UISprite>().alpha = 1;
					}
				}
				UICamera.selectedObject = this.selectOnGamepadPause.gameObject;
				EndGameGUI.scaleUpEndgameOverlay();
				IngamePanelManager.instance.overlayMat.color = new Color(0,0,0,overlayAlpha);
				if(Music != null){
					Music.audio.volume = 0.2f;
				}
				CameraFade.SetScreenOverlayColor(new Color(0,0,0,0));
			}
			
			Common.isPaused = !Common.isPaused;
			// Level sounds are muted on pause and unmuted and faded in on resume, but only when
			// sound is enabled.
			if(Common.isPaused && Common.isSoundEnabled){
				Level.muteLevelSounds();
			}else if(Common.isSoundEnabled){
				Level.unmuteLevelSounds(true);
				Level.fadeInLevelSounds();
			}
			wasClickedButton = true;
		}
	}
	
	void Update(){
		// The deferred timeScale change keeps the rest of this click's frame at the old time
		// scale.
		if(wasClickedButton){
			if(Common.isPaused){
				Time.timeScale = 0;
			}else{
				Time.timeScale = 1;
			}
			wasClickedButton = false;			
		}
		// Key and gamepad handling runs only while this object's collider is enabled.
		if(collider.enabled){
			if(Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Menu)){
				if(!Level.isComplete && !Player3D.isDead){
					OnClick();
					return;
				}
			}
			if(Common.isPaused && UICamera.selectedObject == null){
				if(InputHandler.isControllerInputStarted() || InputHandler.isMovingWithKeysOrGamepad()){
					// A completed level selects the end-game button, or its bonus version in bonus
					// levels; otherwise the unpause target is selected.
					if(Level.isComplete){
						if(LevelList.isInBonusLevel()){
							UICamera.selectedObject = selectOnBonusEndGame.gameObject;
						}else{
							UICamera.selectedObject = selectOnEndGame.gameObject;
						}
					}else{
					    UICamera.selectedObject = selectOnGamepadUnpause.gameObject;
					}
					// Sending OnHover highlights the newly selected button.
					if(UICamera.selectedObject != null){
						UICamera.selectedObject.SendMessage("OnHover", true);
					}
				}
			}
		}
	}
}
