/*
 * Sets the shared jump-held flag on press; release clears it and raises a one-shot release flag.
 */
using UnityEngine;

public class InputBtnUp : MonoBehaviour {
  
    
    void OnPress(bool pressed)
    {
        if(pressed)
	    	TouchButtonController.touchBtnUpPressed = true;
    	else
    	{    		    		
    		TouchButtonController.touchBtnUpReleased = true;
    		TouchButtonController.touchBtnUpPressed = false;
    	}
    }    
    
}
