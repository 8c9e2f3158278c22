/*
 * Turns presses and drags on the left touch button into the left-move flags of InputHandler and
 * TouchButtonController. A press or drag-over sets both flags and counts the press value up. A
 * release or drag-out clears both and zeroes the count.
 */
using UnityEngine;

public class InputBtnLeft : MonoBehaviour {

	private GameObject btnRight;
    private int leftButtonPressValue = 0;
    
    void Awake()
    {    
        btnRight = GameObject.Find("btnRight");
    }

    
    void OnPress(bool pressed)
    {
	    if(pressed)
	    {
		    InputHandler.movingLeft = true;
	    	TouchButtonController.touchBtnLeftPressed = true;
	    	leftButtonPressValue ++;
        }
        else
        {     
	        InputHandler.movingLeft = false;
        	TouchButtonController.touchBtnLeftPressed = false;
        	leftButtonPressValue = 0;
        	}
    }
    
    /// <summary>
    /// Sets the same state as a press, so sliding a finger onto the button starts moving.
    /// </summary>
    void OnDragOver()	//this fixes slide problems (you cant drag off the button)
    {
	    InputHandler.movingLeft = true;
	    TouchButtonController.touchBtnLeftPressed = true;
	    leftButtonPressValue ++;	//count frames
    }
    
    void OnDragOut()
    {
	    InputHandler.movingLeft = false;    
        TouchButtonController.touchBtnLeftPressed = false;
        leftButtonPressValue = 0;
    }
    
    
    
    /// <summary>
    /// While the count is positive, the UIButton is forced to its Pressed look each frame.
    /// </summary>
    void Update()
    {
	    if(leftButtonPressValue > 0)
	    		this.gameObject.GetComponent<UIButton>().state = UIButtonColor.State.Pressed;	//gui fixes
    }
    
}
