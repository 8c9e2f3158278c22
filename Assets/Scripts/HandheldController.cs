/*
 * Answers the InputController queries from the raw "X axis" and the gpJump and gpDive buttons,
 * with a 0.3 dead zone on the axis.
 */
using UnityEngine;

public class HandheldController : InputController {
        
    
    /// <summary>
    /// Each Ended query is the complement of its moving query, so -0.5 counts as moving left and
    /// 0.1 ends both directions.
    /// </summary>
    public bool isTryingMovingLeftEnded()
    {
        return (Input.GetAxisRaw("X axis") > -.3);
    }
    
    
    public bool isTryingMovingRightEnded()
    {
        return (Input.GetAxisRaw("X axis") < .3);
    }
    
    
    public bool isTryingMovingLeft()
    {
        return (Input.GetAxisRaw("X axis") < -.3);
    }
    
    
    public bool isTryingMovingRight()
    {
        return (Input.GetAxisRaw("X axis") > .3);
    }
    
    
    /// <summary>
    /// Jumping holds true every held frame, jump-ended only on the release frame, and diving only
    /// on the press frame.
    /// </summary>
    public bool isTryingJumping()
    {
        return Input.GetButton("gpJump");
    }
    
    public bool isTryingJumpingEnded()
    {
        return Input.GetButtonUp("gpJump");
    }
    
    
    public bool isTryingDiving()
    {
        return Input.GetButtonDown("gpDive");
    }
}
