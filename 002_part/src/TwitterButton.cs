using UnityEngine;

/// <summary>
/// Tries the Twitter app link, then also opens the web page if under a second has passed.
/// </summary>
public class TwitterButton : MonoBehaviour
{
	private void OnClick()
	{
        float time = Time.timeSinceLevelLoad;

        Application.OpenURL("twitter:///user?screen_name=ExampleStudio");

        //delay
        if (Time.timeSinceLevelLoad - time <= 1)
        {
            // Within one click the elapsed time is usually near zero, so the web page generally
            // opens as well.
            Application.OpenURL("http://www.twitter.com/ExampleStudio");
        }
    }
}
