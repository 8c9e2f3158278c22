/*
 * Sets the shared dive flag on press; LateUpdate clears it after every frame's updates, so a press
 * reads true only briefly.
 */
using UnityEngine;

public class InputBtnDown : MonoBehaviour {


	private bool isAlreadyPressed = false;     
    
    void OnPress(bool pressed)
    {
        if(pressed)
	    	TouchButtonController.touchBtnDownPressed = true;
    	else
    	{    		    		
    		TouchButtonController.touchBtnDownPressed = false;
    	}
    }   
    
    void LateUpdate()
    {
	    TouchButtonController.touchBtnDownPressed = false;
    }
    
    
}
