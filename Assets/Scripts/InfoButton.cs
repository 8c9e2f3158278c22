/*
 * Starts hidden. A click plays the four menu animations forward, shows the credits back button and
 * gives it focus, but only when neither the credits nor the bottom-left panel is animating.
 */
using UnityEngine;

public class InfoButton : MonoBehaviour
{
    public GameObject panelBottomLeft;
    public GameObject playPanel;
    public GameObject credits;
    public GameObject logoPanel;
    public GameObject creditsBack;

    private void Awake()
    {
        NGUITools.SetActive(gameObject, false);
    }

    private void Update()
    {
        // Turns back on the scale effect that CreditsBackButton switches off, once focus has left
        // this button.
        if (UICamera.selectedObject != gameObject)
        {
            gameObject.GetComponent<UIButtonScale>().enabled = true;
        }
    }

    private void OnClick()
    {
        if (!credits.animation.isPlaying && !panelBottomLeft.animation.isPlaying)
        {
            playAnim(panelBottomLeft, "Panel Bottom Left Move");
            playAnim(playPanel, "panel play animation");
            playAnim(credits, "CreditsMainMenu");
            playAnim(logoPanel, "Main Menu Logo");
            NGUITools.SetActive(creditsBack, true);
            UICamera.selectedObject = creditsBack;
            // Toggles key navigation on this button; InfoButtonKeysEnabler sets it back to true.
            gameObject.GetComponent<UIButtonKeys3D>().enabled = !gameObject.GetComponent<UIButtonKeys3D>().enabled;
        }
    }

    private void playAnim(GameObject gameobject, string animation)
    {
        // Sets forward playback before the clip starts.
        gameobject.animation[animation].speed = 1;
        gameobject.animation.Play(animation);
    }
}
