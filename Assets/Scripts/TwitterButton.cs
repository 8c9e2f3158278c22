using UnityEngine;

/// <summary>
/// Tries the Twitter app link, then also opens the web page if under a second has passed.
/// </summary>
public class TwitterButton : MonoBehaviour
{
	private void OnClick()
	{
        float time = Time.realtimeSinceStartup;

        Application.OpenURL("twitter:///user?screen_name=ExampleStudio");

        //delay
        if (Time.realtimeSinceStartup - time <= 1)
        {
            // A quick return means the app did not open, so the web page opens instead.
            Application.OpenURL("http://www.twitter.com/ExampleStudio");
        }
    }
}
