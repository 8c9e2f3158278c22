/*
 * Reads raw touches for tilt mode, and its move queries always return false. Jumping is the first
 * touch beginning or held still on the right half of the screen. Diving is the first touch
 * beginning on the left half. Both must lie below a top band of yOffset pixels.
 */
using UnityEngine;

public class TouchController : InputController {

    /// <summary>
    /// Screen y grows upward, so on a 1080-pixel-high screen only touches with y below 975 count.
    /// </summary>
    static int yOffset = 105;
    
    
    public bool isTryingMovingLeftEnded()
    {
        return false;
    }
    
    
    public bool isTryingMovingRightEnded()
    {
        return false;
    }
    
    
    public bool isTryingMovingLeft()
    {
        return false;
    }
    
    
    public bool isTryingMovingRight()
    {
        return false;
    }
    
    
    public bool isTryingJumping()
    {
        return (Input.touchCount > 0 && (Input.touches[0].phase == TouchPhase.Began || Input.touches[0].phase == TouchPhase.Stationary) && Input.touches[0].position.x > Screen.width/2 && Input.touches[0].position.y < Screen.height - yOffset);
    }
    
    public bool isTryingJumpingEnded()
    {
        // Any lift of the first touch counts as jump-ended, wherever it lies.
        return (Input.touchCount > 0 && Input.touches[0].phase == TouchPhase.Ended);
    }
    
    
    public bool isTryingDiving()
    {
        return (Input.touchCount > 0 && Input.touches[0].phase == TouchPhase.Began && Input.touches[0].position.x <= Screen.width/2  && Input.touches[0].position.y < Screen.height - yOffset);
    }    
    
}
