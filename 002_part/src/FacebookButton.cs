using UnityEngine;

/// <summary>
/// Tries the Facebook app link, then also opens the web page if under a second has passed.
/// </summary>
public class FacebookButton : MonoBehaviour
{
	private void OnClick()
	{
        float time = Time.timeSinceLevelLoad;
        
        Application.OpenURL("fb://profile/100000000000001");

        //delay
        if (Time.timeSinceLevelLoad - time <= 1)
        {
            // Within one click the elapsed time is usually near zero, so the web page generally
            // opens as well.
            Application.OpenURL("http://www.facebook.com/ExampleStudio");
        }
    }
}
