/*
 * Turns presses and drags on the right touch button into the right-move flags of InputHandler and
 * TouchButtonController. A press or drag-over sets both flags and counts the press value up. A
 * release or drag-out clears both and zeroes the count.
 */
using UnityEngine;

public class InputBtnRight : MonoBehaviour {

	private GameObject btnLeft;
    private int rightButtonPressValue = 0;
    
    void Awake()
    {    
        btnLeft = GameObject.Find("btnLeft");
    }

    
    void OnPress(bool pressed)
    {
        if(pressed)
        {
	        InputHandler.movingRight = true;
	    	TouchButtonController.touchBtnRightPressed = true;
	    	rightButtonPressValue ++;
        }
        else
        {     
	        InputHandler.movingRight = false;
        	TouchButtonController.touchBtnRightPressed = false;
        	rightButtonPressValue = 0;
        	
        	}
    }
    
    
    /// <summary>
    /// Sets the same state as a press, so sliding a finger onto the button starts moving.
    /// </summary>
    void OnDragOver()	//this fixes slide problems (you cant drag off the button)
    {
	    InputHandler.movingRight = true;
	    TouchButtonController.touchBtnRightPressed = true;
	    rightButtonPressValue ++;	//count frames
    }
    
    void OnDragOut()
    {
	    InputHandler.movingRight = false;    
        TouchButtonController.touchBtnRightPressed = false;
        rightButtonPressValue = 0;
    }
    
    
    
    /// <summary>
    /// While the count is positive, the UIButton is forced to its Pressed look each frame.
    /// </summary>
    void Update()
    {
	    if(rightButtonPressValue > 0)
	    		this.gameObject.GetComponent<UIButton>().state = UIButtonColor.State.Pressed;	//gui fixes
    }

}
