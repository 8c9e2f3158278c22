/*
 * Starts hidden. A click or a finished controller input hides it again, gives UI focus back to the
 * info button and sets all four menu animations to the same time.
 */
using UnityEngine;

public class CreditsBackButton : MonoBehaviour
{
	public GameObject panelBottomLeft;
    public GameObject playPanel;
    public GameObject credits;
    public GameObject logoPanel;
    public GameObject buttonInfo;
    /// <summary>
    /// The time, in seconds, that each of the four clips is set to.
    /// </summary>
    private float animationJumpToTime = 12.5f;
	
	private void Awake()
	{
        NGUITools.SetActive(gameObject, false);
    }

    private void OnClick()
	{
        interrupCredits(UICamera.currentTouchID);
    }

    private void Update()
    {
        if (InputHandler.isControllerInputFinished())
        {
            interrupCredits(UICamera.currentTouchID);
        }
    }

	private void interrupCredits(int touchID)
	{
		NGUITools.SetActive(gameObject, false);
		UICamera.selectedObject = buttonInfo;

        // The info button's scale effect is turned off only when the touch ID is not -100;
        // InfoButton's Update turns it back on once focus leaves that button.
        if (touchID != -100)
        {
            buttonInfo.GetComponent<UIButtonScale>().enabled = false;
        }

        panelBottomLeft.animation["Panel Bottom Left Move"].time = animationJumpToTime;
        playPanel.animation["panel play animation"].time = animationJumpToTime;
        credits.animation["CreditsMainMenu"].time = animationJumpToTime;
        logoPanel.animation["Main Menu Logo"].time = animationJumpToTime;
    }
}
