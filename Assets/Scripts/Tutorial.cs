/*
 * Trigger zone that shows a tutorial hint while the object named Character is inside and hides it
 * on exit. It picks gamepad, accelerometer (tilt or on-screen buttons) or keyboard visuals from
 * Common flags and InputHandler.touchType, and the specific hint from tutorialType. Zones
 * coordinate through the static showPressRightTutorial: leaving a TiltRight zone after more than
 * half a second sets it, several other exits clear it, and PressRight hints appear only while it
 * is set. Update enables the trigger on the first frame, handles restart requests raised through
 * Common.tutorialHelper, and reveals the tap-to-jump window three seconds after a tap hint starts.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour {
	
	/// <summary>
	/// Chooses which hint this zone shows; under tilt input, PressRight plays the jump animation
	/// and PressLeft the dive animation.
	/// </summary>
	public enum TutorialType{
		TiltRight,
		TiltLeft,
		PressRight,
		PressLeft
	}

	public GameObject hud_tut_window;
	public GameObject hud_tut_device;
	public GameObject tutorialPanel;
	public TutorialType tutorialType;
	/// <summary>
	/// Shared by every Tutorial instance and starts true, so a PressRight zone can show its hint
	/// before any TiltRight zone has been left.
	/// </summary>
	public static bool showPressRightTutorial = true;
	
	// touch tutorial
	public GameObject hud_tut_a_green;
	public GameObject hud_tut_a;
	public GameObject hud_tut_b_red;
	public GameObject hud_tut_b;
	public GameObject hud_tut_arrow;
	public GameObject hud_tut_arrow_flipped;
	public GameObject hud_tut_arrow_square;
	/// <summary>
	/// Set when a TiltRight hint is shown; exits set showPressRightTutorial only if more than 0.5
	/// seconds have passed since then.
	/// </summary>
	float timeEnteredTiltRight;
	
	// controller tutorial
	public GameObject hud_tut_gamepad_bg;
	public GameObject hud_tut_gamepad_joystick;
	
	GameObject PanelBottomRightLabelTutorial;
	GameObject PanelBottomLeftLabelTutorial;
	GameObject tap_jump_tut_label;
	GameObject tap_jump_tut_window;
	GameObject tap_dive_tut_label;
	/// <summary>
	/// While true, Update reveals the tap-to-jump window once showTapTutorialTime is 3 seconds old;
	/// hideTiltTutorial turns it off.
	/// </summary>
	bool showTapTutorial;
	float showTapTutorialTime;
	/// <summary>
	/// Limits the collider enable to the first Update.
	/// </summary>
	bool runOnce = true;
	
	void Awake () {
		// Looked up once, so these objects must exist and be active in the scene when Awake runs;
		// later code uses the stored references directly.
		PanelBottomRightLabelTutorial = GameObject.Find ("PanelBottomRightLabelTutorial");
		PanelBottomLeftLabelTutorial = GameObject.Find ("PanelBottomLeftLabelTutorial");
		tap_jump_tut_label = GameObject.Find ("tap_jump_tut_label");
		tap_jump_tut_window = GameObject.Find ("tap_jump_tut_window");
		tap_dive_tut_label = GameObject.Find ("tap_dive_tut_label");
	}
	
	void Update () {
		// WORKAROUND - fixs the ios issue where the trigger wasn't working if enabled from the start
		if (runOnce) {
			collider.enabled = true;
			runOnce = false;
		}
		
		// WORKAROUND - restart the tutorial when requested
		if (Common.tutorialHelper) {
			// Cleared before restarting so each request resets once; with several Tutorial
			// instances, only the first to update that frame handles it.
			Common.tutorialHelper = false;
			restartTutorialStuff();	
		}
		
		
		// Example: a hint started at time 10 shows the right label panel and jump window from time
		// 13 onward, set again every frame while in tilt mode.
		if (showTapTutorial && Time.time > showTapTutorialTime + 3.0f && InputHandler.touchType == TouchType.tilt) {
			PanelBottomRightLabelTutorial.GetComponent<UIPanel>().alpha = 1;
			tap_jump_tut_window.GetComponent<UISprite>().alpha = 1;
		}
		
	}
	
	void OnTriggerEnter(Collider other){
		// Gamepad takes precedence over accelerometer, which takes precedence over keyboard; under
		// accelerometer input, a touchType other than the two checked shows nothing.
		if (other.name == "Character") {
			if (Common.supportsGamepad) {
				showGamepadTutorial();
			} else if (Common.deviceSupportsAccelerometer) {
				if (InputHandler.touchType == TouchType.onScreenButtons) {
					showOnScreenTouch();
					hideTiltTutorial();
				} else if (InputHandler.touchType == TouchType.tilt) {
					showTiltTutorial();
					hideOnScreenTouch();
				}
			} else {
				showKeyboardTutorial();				
			}
		}
	}
	
	void OnTriggerExit(Collider other){
		if (other.name == "Character") {
			if (Common.supportsGamepad) {
				hideGamepadTutorial();
			} else if (Common.deviceSupportsAccelerometer) {
				// hideTiltTutorial clears showPressRightTutorial, so the TiltRight check below
				// must come after it to set the flag back.
				hideOnScreenTouch();
				hideTiltTutorial();
				if (tutorialType == TutorialType.TiltRight && Time.time > timeEnteredTiltRight + 0.5f) {
					showPressRightTutorial = true;
				}
			} else {
				hideKeyboardTutorial();
			}
		}
	}
	
	/// <summary>
	/// Puts the hints back to their starting state for the current input; only levels ch01.lv01 and
	/// ch01.lv02 get level-specific steps.
	/// </summary>
	public void restartTutorialStuff () {
		if (Common.supportsGamepad){
			// On ch01.lv01 the A-button hint is shown at once, without waiting for a zone.
			if (Level.currentLevel == "ch01.lv01") {
				hud_tut_a.GetComponent<UISprite>().alpha = 1;
				hud_tut_a_green.GetComponent<UISprite>().alpha = 1;
				hud_tut_a_green.animation.Play ("hud_tut_a_green");
				hud_tut_window.GetComponent<UISprite>().alpha = 1;
				tutorialPanel.GetComponent<UIPanel>().alpha = 1;
			} else if (Level.currentLevel == "ch01.lv02") {
				hud_tut_window.GetComponent<UISprite>().alpha = 0;
			}
			hud_tut_b.GetComponent<UISprite>().alpha = 0;
			hud_tut_b_red.GetComponent<UISprite>().alpha = 0;
			hud_tut_gamepad_bg.GetComponent<UISprite>().alpha = 0;
			hud_tut_gamepad_joystick.GetComponent<UISprite>().alpha = 0;
			hud_tut_gamepad_joystick.animation.Stop();
		} else if (Common.deviceSupportsAccelerometer) {
			hud_tut_window.GetComponent<UISprite>().alpha = 0;
			if (InputHandler.touchType == TouchType.onScreenButtons) {
				GameObject.Find("bgRightSquare").GetComponent<UISprite>().alpha = 0;
				GameObject.Find("bgRightSquare").animation.Stop ();
				GameObject.Find("bgLeftSquare").GetComponent<UISprite>().alpha = 0;
				GameObject.Find("bgLeftSquare").animation.Stop ();
				GameObject.Find("bgUpSquare").GetComponent<UISprite>().alpha = 0;
				GameObject.Find("bgUpSquare").animation.Stop ();
				GameObject.Find("bgDownSquare").GetComponent<UISprite>().alpha = 0;
				GameObject.Find("bgDownSquare").animation.Stop ();
			}else if (InputHandler.touchType == TouchType.tilt) {
				// Stopping the animation can leave the device mid-tilt, so its rotation is reset
				// to identity.
				hud_tut_device.animation.Stop ();
				hud_tut_device.gameObject.transform.rotation = Quaternion.identity;
				hud_tut_device.GetComponent<UISprite>().alpha = 0;
				GameObject.Find ("bgDiveAnimation").animation.Stop ();
				GameObject.Find ("bgDiveAnimation").GetComponent<UISprite>().alpha = 0;
				// jump/dive animations
				GameObject.Find ("bgJumpAnimation").GetComponent<AnimationAccelerator>().resetCounts();
				GameObject.Find ("bgDiveAnimation").GetComponent<AnimationAccelerator>().resetCounts();
				// On ch01.lv01 the tap timer restarts, so Update shows the jump window again three
				// seconds later.
				if (Level.currentLevel == "ch01.lv01") {
					PanelBottomRightLabelTutorial.GetComponent<UIPanel>().alpha = 0;
					showTapTutorial = true;
					showTapTutorialTime = Time.time;
					GameObject.Find ("bgJumpAnimation").animation.Play ("bgJumpAnimation");
				} else if (Level.currentLevel == "ch01.lv02") {
					PanelBottomLeftLabelTutorial.GetComponent<UIPanel>().alpha = 0;
				}
				tap_jump_tut_label.GetComponent<AnimationAccelerator>().resetCounts();
				tap_dive_tut_label.GetComponent<AnimationAccelerator>().resetCounts();
			}
		} else {
			// Keyboard input only needs the arrow's rotation reset.
			GameObject.Find ("hud_tut_key_arrow").transform.localRotation = Quaternion.identity;
		}
	}
	
	/// <summary>
	/// Points the key arrow by copying the local rotation of a helper object chosen by
	/// tutorialType; PressRight has no helper and keeps the arrow's current rotation. TiltRight
	/// also records its entry time.
	/// </summary>
	public void showKeyboardTutorial() {
		hud_tut_window.GetComponent<UISprite>().alpha = 1;
		if (tutorialType == TutorialType.TiltRight) {
			timeEnteredTiltRight = Time.time;
			GameObject.Find ("hud_tut_key_arrow").transform.localRotation = GameObject.Find ("hud_tut_key_helper_right").transform.localRotation;
		} else if (tutorialType == TutorialType.TiltLeft) {
			GameObject.Find ("hud_tut_key_arrow").transform.localRotation = GameObject.Find ("hud_tut_key_helper_left").transform.localRotation;
		} else if (tutorialType == TutorialType.PressLeft) {
			GameObject.Find ("hud_tut_key_arrow").transform.localRotation = GameObject.Find ("hud_tut_key_helper_down").transform.localRotation;
		}
		GameObject.Find ("hud_tut_key").GetComponent<UISprite>().alpha = 1;
		GameObject.Find ("tut_key_parent").animation.Play ("hud_tut_key");
	}
	
	public void hideKeyboardTutorial() {
		// TiltRight hides only after a stay over 0.5 seconds and then enables the PressRight hint;
		// TiltLeft and PressLeft hide and clear that flag; other cases change nothing.
		if (tutorialType == TutorialType.TiltRight && Time.time > timeEnteredTiltRight + 0.5f) {
			showPressRightTutorial = true;
			GameObject.Find ("tut_key_parent").animation.Stop ();
			GameObject.Find ("hud_tut_key").GetComponent<UISprite>().alpha = 0;
			GameObject.Find ("hud_tut_key_arrow").GetComponent<UIWidgetColorWrapper>().color.a = 0;
			hud_tut_window.GetComponent<UISprite>().alpha = 0;
		} else if (tutorialType == TutorialType.TiltLeft || tutorialType == TutorialType.PressLeft) {
			showPressRightTutorial = false;
			GameObject.Find ("tut_key_parent").animation.Stop ();
			GameObject.Find ("hud_tut_key").GetComponent<UISprite>().alpha = 0;
			GameObject.Find ("hud_tut_key_arrow").GetComponent<UIWidgetColorWrapper>().color.a = 0;
			hud_tut_window.GetComponent<UISprite>().alpha = 0;
		}
	}
	
	// Controller
	public void showGamepadTutorial() {
		// Every gamepad hint first hides the tilt device sprite and shows the panel and window;
		// TiltRight then swaps the A-button hint for the joystick animation and records its entry
		// time.
		hud_tut_device.GetComponent<UISprite>().alpha = 0;
		tutorialPanel.GetComponent<UIPanel>().alpha = 1;
		hud_tut_window.GetComponent<UISprite>().alpha = 1;
		if (tutorialType == TutorialType.TiltRight) {
				hud_tut_a.GetComponent<UISprite>().alpha = 0;
				hud_tut_a_green.animation.Stop ();
				hud_tut_a_green.GetComponent<UISprite>().alpha = 0;
				hud_tut_gamepad_bg.GetComponent<UISprite>().alpha = 1;
				hud_tut_gamepad_joystick.GetComponent<UISprite>().alpha = 1;
				hud_tut_gamepad_joystick.animation.Play ("tutorial_gamepad");
				timeEnteredTiltRight = Time.time;
		} else if (tutorialType == TutorialType.TiltLeft) {
				hud_tut_gamepad_bg.GetComponent<UISprite>().alpha = 1;
				hud_tut_gamepad_joystick.GetComponent<UISprite>().alpha = 1;
				hud_tut_gamepad_joystick.animation.Play ("tutorial_gamepad_left");
		} else if (tutorialType == TutorialType.PressRight && showPressRightTutorial) {
			hud_tut_a.GetComponent<UISprite>().alpha = 1;
			hud_tut_a_green.GetComponent<UISprite>().alpha = 1;
			hud_tut_a_green.animation.Play ("hud_tut_a_green");
		} else if (tutorialType == TutorialType.PressLeft) {
			hud_tut_b.GetComponent<UISprite>().alpha = 1;
			hud_tut_b_red.GetComponent<UISprite>().alpha = 1;
			hud_tut_b_red.animation.Play ("hud_tut_a_green");
		}
	}
	
	public void hideGamepadTutorial() {
		// TiltRight hides only after a stay over 0.5 seconds and sets the shared flag; PressRight
		// just clears that flag and leaves its A-button sprites, which a TiltRight entry hides.
		if (tutorialType == TutorialType.TiltRight && Time.time > timeEnteredTiltRight + 0.5f) {
				showPressRightTutorial = true;
				tutorialPanel.GetComponent<UIPanel>().alpha = 0;
				hud_tut_window.GetComponent<UISprite>().alpha = 0;
				hud_tut_gamepad_bg.GetComponent<UISprite>().alpha = 0;
				hud_tut_gamepad_joystick.GetComponent<UISprite>().alpha = 0;
				hud_tut_gamepad_joystick.animation.Stop ();
		} else if (tutorialType == TutorialType.TiltLeft) {
				tutorialPanel.GetComponent<UIPanel>().alpha = 0;
				hud_tut_window.GetComponent<UISprite>().alpha = 0;
				hud_tut_gamepad_bg.GetComponent<UISprite>().alpha = 0;
				hud_tut_gamepad_joystick.GetComponent<UISprite>().alpha = 0;
				hud_tut_gamepad_joystick.animation.Stop ();
		} else if (tutorialType == TutorialType.PressRight) {
				showPressRightTutorial = false;
		} else if (tutorialType == TutorialType.PressLeft) {
				tutorialPanel.GetComponent<UIPanel>().alpha = 0;
				hud_tut_window.GetComponent<UISprite>().alpha = 0;
				hud_tut_b.GetComponent<UISprite>().alpha = 0;
				hud_tut_b_red.GetComponent<UISprite>().alpha = 0;
		}
	}
	
	// Tilt
	public void showTiltTutorial() {
		// TiltRight and TiltLeft show the device tilt animation; PressRight starts the tap timer
		// that Update uses for the jump window; PressLeft shows the dive animation and left label
		// at once.
		if (tutorialType == TutorialType.TiltRight) {
			tutorialPanel.GetComponent<UIPanel>().alpha = 1;
			hud_tut_window.GetComponent<UISprite>().alpha = 1;
			hud_tut_device.GetComponent<UISprite>().alpha = 1;
			hud_tut_device.animation.Play ("hud_tut_device_tilt_right");
			timeEnteredTiltRight = Time.time;
		} else if (tutorialType == TutorialType.TiltLeft) {
			tutorialPanel.GetComponent<UIPanel>().alpha = 1;
			hud_tut_window.GetComponent<UISprite>().alpha = 1;
			hud_tut_device.GetComponent<UISprite>().alpha = 1;
			hud_tut_device.animation.Play ("hud_tut_device_tilt_left");
		} else if (tutorialType == TutorialType.PressRight && showPressRightTutorial) {
			GameObject.Find("bgJumpAnimation").GetComponent<UISprite>().alpha = 1;
			GameObject.Find("bgJumpAnimation").animation.Play ("bgJumpAnimation");
			showTapTutorial = true;
			showTapTutorialTime = Time.time;
		} else if (tutorialType == TutorialType.PressLeft) {
			GameObject.Find("bgDiveAnimation").GetComponent<UISprite>().alpha = 1;
			GameObject.Find("bgDiveAnimation").animation.Play ("bgDiveAnimation");
			PanelBottomLeftLabelTutorial.GetComponent<UIPanel>().alpha = 1;
		}
	}
	
	/// <summary>
	/// Also clears showPressRightTutorial; on touch and tilt devices only the TiltRight exit sets it
	/// again.
	/// </summary>
	public void hideTiltTutorial() {
		// Hides every tilt-mode hint whatever this zone's type, including both jump and dive
		// animations and labels.
		hud_tut_device.animation.Stop ();
		hud_tut_device.gameObject.transform.rotation = Quaternion.identity;
		tutorialPanel.GetComponent<UIPanel>().alpha = 0;
		showPressRightTutorial = false;
		GameObject.Find ("bgJumpAnimation").GetComponent<UISprite>().alpha = 0;
		GameObject.Find ("bgDiveAnimation").GetComponent<UISprite>().alpha = 0;
		GameObject.Find ("bgJumpAnimation").GetComponent<AnimationAccelerator>().resetCounts();
		GameObject.Find ("bgDiveAnimation").GetComponent<AnimationAccelerator>().resetCounts();
		
		GameObject.Find ("bgJumpAnimation").animation.Stop ();
		GameObject.Find ("bgDiveAnimation").animation.Stop ();
		PanelBottomRightLabelTutorial.GetComponent<UIPanel>().alpha = 0;
		PanelBottomLeftLabelTutorial.GetComponent<UIPanel>().alpha = 0;
		// Keeps Update from showing the tap-to-jump window again.
		showTapTutorial = false;
		tap_dive_tut_label.GetComponent<AnimationAccelerator>().resetCounts();
	}
	
	// OnScreen buttons
	public void showOnScreenTouch() {
		// Hides the window and tilt device, then shows and animates one on-screen button square
		// chosen by tutorialType; PressRight also needs showPressRightTutorial set.
		hud_tut_window.GetComponent<UISprite>().alpha = 0;
		hud_tut_device.GetComponent<UISprite>().alpha = 0;
		if (tutorialType == TutorialType.TiltRight) {
			GameObject.Find("bgRightSquare").GetComponent<UISprite>().alpha = 1;
			GameObject.Find("bgRightSquare").animation.Play ("OnScreenMoveButtonsSquare");
			timeEnteredTiltRight = Time.time;
		} else if (tutorialType == TutorialType.TiltLeft) {
			GameObject.Find("bgLeftSquare").GetComponent<UISprite>().alpha = 1;
			GameObject.Find("bgLeftSquare").animation.Play ("OnScreenMoveButtonsSquare");
		} else if (tutorialType == TutorialType.PressRight && showPressRightTutorial) {
			GameObject.Find("bgUpSquare").GetComponent<UISprite>().alpha = 1;
			GameObject.Find("bgUpSquare").animation.Play ("OnScreenMoveButtonsSquare");
		} else if (tutorialType == TutorialType.PressLeft) {
			GameObject.Find("bgDownSquare").GetComponent<UISprite>().alpha = 1;
			GameObject.Find("bgDownSquare").animation.Play ("OnScreenMoveButtonsSquare");
		}
	}
	
	public void hideOnScreenTouch() {
		// Hides and stops all four squares regardless of tutorialType.
		GameObject.Find("bgRightSquare").GetComponent<UISprite>().alpha = 0;
		GameObject.Find("bgRightSquare").animation.Stop ();
		GameObject.Find("bgLeftSquare").GetComponent<UISprite>().alpha = 0;
		GameObject.Find("bgLeftSquare").animation.Stop ();
		GameObject.Find("bgUpSquare").GetComponent<UISprite>().alpha = 0;
		GameObject.Find("bgUpSquare").animation.Stop ();
		GameObject.Find("bgDownSquare").GetComponent<UISprite>().alpha = 0;
		GameObject.Find("bgDownSquare").animation.Stop ();
	}

}
