/*
 * Holds the in-level UI groups, looked up by object name in Start, and exposes them through the
 * static instance. Other scripts use it to switch button colliders, show or hide the on-screen
 * move and jump panels, set panel alphas, start fades, and swap the play/pause icon.
 * setInGameUIAlpha combines the chosen alpha with the input mode, so the visible controls match
 * touch, tilt, jump or gamepad play.
 */
using UnityEngine;

public class IngamePanelManager : MonoBehaviour{
	GameObject inGameUI;
	GameObject endGameUI;
	GameObject onScreenMoveButtons;
	GameObject onScreenJumpButtons;
	GameObject inPauseButtons;
	public static IngamePanelManager instance;
	public Material overlayMat;
	public float pauseFadeFinalAlpha = 0.8f;
	public float pauseFadeTime = 0.3f;
	GameObject bgPlayPause;
	GameObject btnPlayPause;
	
	void Start(){
		inGameUI = GameObject.Find("InGameUI");
		endGameUI = GameObject.Find("EndGameUI");
		onScreenMoveButtons = GameObject.Find("OnScreenMoveButtons");
		onScreenJumpButtons = GameObject.Find("OnScreenJumpButtons");
		inPauseButtons = GameObject.Find("InPauseButtons");
		bgPlayPause = GameObject.Find("bgPlayPause");
		btnPlayPause = GameObject.Find("btnPlayPause");
		// instance is assigned only here, so callers must not use it before this Start has run.
		instance = this;
		setEndGameUIAlpha(0);
		disableGUI();
	}
	

	/// <summary>
	/// enableGUI also enables the inGameUI colliders, which this method leaves as they are.
	/// </summary>
	public void disableGUI(){
		Helpers.disableCollidersInChildren(endGameUI);
		Helpers.disableCollidersInChildren(inPauseButtons);
		btnPlayPause.collider.enabled=false;
	}
	public void enableGUI(){
		Helpers.enableCollidersInChildren(inGameUI);
		Helpers.enableCollidersInChildren(endGameUI);
		Helpers.enableCollidersInChildren(inPauseButtons);
		btnPlayPause.collider.enabled=true;
	}
	
	public void disablePanelsOnScreenMoveButtons(){
		foreach(UIPanel p in onScreenMoveButtons.GetComponentsInChildren<UIPanel>()){
			p.enabled=false;
		}
	}
	
	public void enablePanelsOnScreenMoveButtons(){
		foreach(UIPanel p in onScreenMoveButtons.GetComponentsInChildren<UIPanel>()){
			p.enabled=true;
		}
		GameObject.Find("bgUp").GetComponent<UISprite>().color = Color.white;
	}
	
	public void disablePanelsOnScreenJumpButtons(){
		// An alpha of 0 hides the dive and jump panels; both are looked up by name on every call.
		GameObject.Find("Panel BottomLeft Dive").GetComponent<UIPanel>().alpha = 0;	//"bgDive"
		GameObject.Find("Panel BottomRight Jump").GetComponent<UIPanel>().alpha = 0;	//"bgJump"
	}
	
	public void enablePanelsOnScreenJumpButtons(){
		// While hideOnScreenJumpButtons is set, the panels keep their current alpha.
		if(!Common.hideOnScreenJumpButtons){
			GameObject.Find("Panel BottomLeft Dive").GetComponent<UIPanel>().alpha = 1;	//"bgDive"
			GameObject.Find("Panel BottomRight Jump").GetComponent<UIPanel>().alpha = 1;	//"bgJump"
			GameObject.Find("bgDive").GetComponent<UISprite>().color = Color.white;
			GameObject.Find("bgJump").GetComponent<UISprite>().color = Color.white;
		}
	}
	
	public void fadeInGameUIAlpha(float time, float fromAlpha, float toAlpha){
		
		// The fade component is fetched with GetComponent, so it must already be on the level
		// object; enableFade starts it only after init has set its target and range.
		RunAndDestroyFadePanelsInChildren routineComponent = Level.levelInstance.gameObject.GetComponent<RunAndDestroyFadePanelsInChildren>();
		routineComponent.init(inGameUI, time, fromAlpha, toAlpha);
		routineComponent.enableFade = true;
	}
	public void fadeOverlay(float time, float fromAlpha, float toAlpha){
		RunAndDestroyFadeAlpha routineComponent = Level.levelInstance.gameObject.GetComponent<RunAndDestroyFadeAlpha>();
		routineComponent.init(overlayMat, time, fromAlpha, toAlpha);
		routineComponent.enableFade = true;
	}

	public void setInGameUIAlpha(float alpha){
		foreach(UIPanel p in inGameUI.GetComponentsInChildren<UIPanel>()){
			p.alpha = alpha;
		}
		// Only an alpha of exactly 1 applies the control-layout rules; any other value just sets
		// every inGameUI panel.
		if(alpha==1){
			// With touch controls off, move buttons are shown and jump buttons are hidden when
			// hideOnScreenJumpButtons is set. Tilt hides the move buttons, and jump type hides the
			// jump buttons.
			if(!InputHandler.isTouchControlsEnabled){
				if(Common.hideOnScreenJumpButtons){
					foreach(UIPanel p in onScreenJumpButtons.GetComponentsInChildren<UIPanel>()){
						p.alpha = 0;
					}
				}
				foreach(UIPanel p in onScreenMoveButtons.GetComponentsInChildren<UIPanel>()){
					p.alpha = 1;
				}
				
			}else if(InputHandler.touchType == TouchType.tilt){
				foreach(UIPanel p in onScreenMoveButtons.GetComponentsInChildren<UIPanel>()){
					p.alpha = 0;
				}				
			}else if(InputHandler.touchType == TouchType.jump){
				foreach(UIPanel p in onScreenJumpButtons.GetComponentsInChildren<UIPanel>()){
					p.alpha = 0;
				}				
			}
			// Gamepad support overrides the cases above. For example, with touch off and a gamepad
			// supported, the move panels are set to 1 and then back to 0.
			if(Common.supportsGamepad){
				foreach(UIPanel p in onScreenMoveButtons.GetComponentsInChildren<UIPanel>()){
					p.alpha = 0;
				}
				foreach(UIPanel p in onScreenJumpButtons.GetComponentsInChildren<UIPanel>()){
					p.alpha = 0;
				}
			}
		}
	}
	
	public void setEndGameUIAlpha(float alpha){
		Helpers.setUIPanelAlphaInChildren(endGameUI, alpha);
	}
	public void setInPauseButtonsAlpha(float alpha){
		Helpers.setUIPanelAlphaInChildren(inPauseButtons, alpha);
	}
	
	/// <summary>
	/// Both the background sprite and the button's normal sprite change, so the icon stays the same
	/// in every button state.
	/// </summary>
	public void setPauseButtonIcon(){
		bgPlayPause.GetComponent<UISprite>().spriteName = "btnPause";
		btnPlayPause.GetComponent<UIButton>().normalSprite = "btnPause";
	}
	public void setPlayButtonIcon(){
		bgPlayPause.GetComponent<UISprite>().spriteName = "btnPlay";
		btnPlayPause.GetComponent<UIButton>().normalSprite = "btnPlay";
	}
}
