/*
 * Answers the InputController queries from the Left, Right, Jump and Dive axes. A value of exactly
 * 1 counts as held and 0 counts as released, so a smoothed value such as 0.5 is neither.
 */
using UnityEngine;

public class KeyboardController : InputController
{
	/// <summary>
	/// Jump latch, cleared when a jump is reported and set again only when isTryingJumpingEnded
	/// sees the axis at 0.
	/// </summary>
	private bool runJumpOnce = true;
	private bool runDiveOnce = true;

    public bool isTryingMovingLeft()
    {
	    if(Input.GetAxis("Left") == 1)	//keep calling touchmove while button pressed
	    	return true;
	    return false;

    }
   
    
    public bool isTryingMovingLeftEnded()
    {
        if(Input.GetAxis("Left") == 0)
            return true;
        return false;
    }
    
    
    public bool isTryingMovingRight()
    {
		if(Input.GetAxis("Right") == 1)	//keep calling touchmove while button pressed
	    	return true;
	    return false;
    }
    
    
    public bool isTryingMovingRightEnded()
    {
        if(Input.GetAxis("Right") == 0)
            return true;
        return false;
    }
    
    
    public bool isTryingJumping()
    {
        // Fires once per press; holding Jump returns true on the first call only.
        if(Input.GetAxis("Jump") == 1 && runJumpOnce)
      	{
        	runJumpOnce=false;
        	return true;
        }
		    	
	    return false;
    }
    
    public bool isTryingJumpingEnded()
    {
        if(Input.GetAxis("Jump") == 0)
        {
        	runJumpOnce=true;
            return true;
        }
        return false;
    }
    
    
    public bool isTryingDiving()
    {
		// Dive re-arms its own latch below once the axis reads 0, unlike jump, which re-arms in
		// isTryingJumpingEnded.
		if(Input.GetAxis("Dive") == 1 && runDiveOnce)
		{
			runDiveOnce=false;
	        return true;
	    }
        if(Input.GetAxis("Dive") == 0)
        	runDiveOnce=true;
        
        return false;
    }
}
