using UnityEngine;

/// <summary>
/// Holds the circle used to fade the goal in and out.
/// </summary>
public class GoalRenderer : MonoBehaviour
{
    public GameObject circle;   //the circle that fades in/out the goal        
        
        
    /// <summary>
    /// Takes no arguments and is not called here, which fits an animation event or SendMessage
    /// hook.
    /// </summary>
    void disableCircleRenderer()
    {
        circle.gameObject.renderer.enabled = false;
    }
}
