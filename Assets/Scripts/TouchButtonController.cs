/*
 * Answers the InputController queries from static flags set by the on-screen button scripts, and
 * switches play between those buttons and tilt control. The flags are static, so any instance
 * reads the current button state. showTouchControls and hideTouchControls swap the registered
 * controller between this type and TouchController and toggle the accelerometer. They also store
 * the choice in preferences and zero the alpha of tutorial overlays on two levels.
 */
using UnityEngine;

public class TouchButtonController : InputController
{
   
	
    /// <summary>
    /// Written by the InputBtn scripts on press, release, drag-over and drag-out.
    /// </summary>
    public static bool touchBtnLeftPressed = false;
	public static bool touchBtnRightPressed = false;
	public static bool touchBtnUpPressed = false;
	public static bool touchBtnDownPressed = false;
	/// <summary>
	/// Raised when the up button is released and consumed by isTryingJumpingEnded.
	/// </summary>
	public static bool touchBtnUpReleased = false;

    public bool isTryingMovingLeftEnded()
    {
        return !touchBtnLeftPressed;
    }
    
    
    public bool isTryingMovingRightEnded()
    {
        return !touchBtnRightPressed;
    }
    
    
    public bool isTryingMovingLeft()
    {
        return touchBtnLeftPressed;
    }
    
    
    public bool isTryingMovingRight()
    {
        return touchBtnRightPressed;
    }
    
    
    public bool isTryingJumping()
    {
        return touchBtnUpPressed;
    }
    
    
    public bool isTryingJumpingEnded()
    {
		// Clearing before returning true makes each release report once; a second call before the
		// next release returns false.
		if(touchBtnUpReleased)
		{
			touchBtnUpReleased = false;	//and make sure it was used once (since we dont know when upklick becomes false)
			return true;
		}
		
		return touchBtnUpReleased;
    }
    
    
    public bool isTryingDiving()
    {
		return touchBtnDownPressed;
    }
    
    
    /// <summary>
    /// Relies on each named GUI object being in the scene, because GameObject.Find returns null for
    /// a missing name and the chained GetComponent call would then throw.
    /// </summary>
    public static void showTouchControls()
    {
        IngamePanelManager.instance.enablePanelsOnScreenMoveButtons();
	    GameObject.Find("Panel BottomLeft").GetComponent<UIPanel>().alpha = 1.0f;
	    GameObject.Find("Panel BottomRight").GetComponent<UIPanel>().alpha = 1.0f;
	    GameObject.Find("bgLeft").GetComponent<UISprite>().color  = Color.white; //show exit button sprite	
	    			
        Player3D.instance.GetComponent<AccelerometerController>().enabled = false;	//accelerometer
        InputHandler.isTouchControlsEnabled = true;	//user preferences        
        InputHandler.touchType = TouchType.touchKeys;
        // Drops any TouchController before registering a new instance of this type, then saves the
        // choice under isTouchControlsEnabled.
        InputHandler.removeControllerType(typeof(TouchController));
        InputHandler.addInput(new TouchButtonController());   //remove tilt controller and add this one
        PlayerPrefsX.SetBool("isTouchControlsEnabled", InputHandler.isTouchControlsEnabled);
        
        // On the two levels named here, the tutorial hints are hidden, and the gamepad hints too
        // when a gamepad is supported.
        if(Level.currentLevel == "ch01.lv01" || Level.currentLevel == "ch01.lv02")
        {        	
	        GameObject.Find("hud_tut_window").GetComponent<UISprite>().alpha = 0;
	        GameObject.Find("hud_tut_device").GetComponent<UISprite>().alpha = 0;
	        GameObject.Find("PanelBottomRightLabelTutorial").GetComponent<UIPanel>().alpha = 0;
       	    GameObject.Find("PanelBottomLeftLabelTutorial").GetComponent<UIPanel>().alpha = 0;       
        
	        if(Common.supportsGamepad)
	        {
	        	GameObject.Find("hud_tut_gamepad_joystick").GetComponent<UISprite>().alpha = 0;
	        	GameObject.Find("hud_tut_gamepad_bg").GetComponent<UISprite>().alpha = 0;
	        	GameObject.Find("hud_tut_a").GetComponent<UISprite>().alpha = 0;
	        	GameObject.Find("hud_tut_a_green").GetComponent<UISprite>().alpha = 0;
	        	GameObject.Find("hud_tut_b").GetComponent<UISprite>().alpha = 0;
	        	GameObject.Find("hud_tut_b_red").GetComponent<UISprite>().alpha = 0;
	        }
        }
        	        	       
    }
    
    
    /// <summary>
    /// Does the reverse of showTouchControls: it hides the button panels, turns the accelerometer
    /// back on and registers a TouchController.
    /// </summary>
    public static void hideTouchControls(bool hideGamepadTutorial)
    {
        IngamePanelManager.instance.disablePanelsOnScreenMoveButtons();    
        GameObject.Find("Panel BottomLeft").GetComponent<UIPanel>().alpha = 0;
        GameObject.Find("Panel BottomRight").GetComponent<UIPanel>().alpha = 0;
	                    			
        Player3D.instance.GetComponent<AccelerometerController>().enabled = true;	//accelerometer
        InputHandler.isTouchControlsEnabled = false;	//user preferences
        InputHandler.touchType = TouchType.tilt;
        InputHandler.removeControllerType(typeof(TouchButtonController));
        InputHandler.addInput(new TouchController());       //remove touch button controller and add this one
        PlayerPrefsX.SetBool("isTouchControlsEnabled", InputHandler.isTouchControlsEnabled);
        
        if(Level.currentLevel == "ch01.lv01" || Level.currentLevel == "ch01.lv02")
        {
	        GameObject.Find("hud_tut_device").GetComponent<UISprite>().alpha = 0;
	        GameObject.Find("PanelBottomRightLabelTutorial").GetComponent<UIPanel>().alpha = 0;
       	    GameObject.Find("PanelBottomLeftLabelTutorial").GetComponent<UIPanel>().alpha = 0;  
	        
	        // Unlike showTouchControls, the tutorial window and gamepad hints are hidden only when
	        // the caller passes true, so they can stay visible after switching to tilt.
	        if(Common.supportsGamepad && hideGamepadTutorial)
	        {
	        	GameObject.Find("hud_tut_window").GetComponent<UISprite>().alpha = 0;
	        	GameObject.Find("hud_tut_gamepad_joystick").GetComponent<UISprite>().alpha = 0;
	        	GameObject.Find("hud_tut_gamepad_bg").GetComponent<UISprite>().alpha = 0;
	        	GameObject.Find("hud_tut_a").GetComponent<UISprite>().alpha = 0;
	        	GameObject.Find("hud_tut_a_green").GetComponent<UISprite>().alpha = 0;
	        	GameObject.Find("hud_tut_b").GetComponent<UISprite>().alpha = 0;
	        	GameObject.Find("hud_tut_b_red").GetComponent<UISprite>().alpha = 0;
        	}
        }
    }
    
}
