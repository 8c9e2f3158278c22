/*
 * enableKeys turns key navigation back on for the info button and hides the credits back button.
 */
using UnityEngine;

public class InfoButtonKeysEnabler : MonoBehaviour
{
    public GameObject infoButton;
    public GameObject creditsBackButton;

    private void enableKeys()
    {
        infoButton.GetComponent<UIButtonKeys3D>().enabled = true;
        NGUITools.SetActive(creditsBackButton, false);
    }
}
