using UnityEngine;

/// <summary>
/// Tries the Facebook app link, then also opens the web page if under a second has passed.
/// </summary>
public class FacebookButton : MonoBehaviour
{
	private void OnClick()
	{
        float time = Time.realtimeSinceStartup;
        
        Application.OpenURL("fb://profile/100000000000001");

        //delay
        if (Time.realtimeSinceStartup - time <= 1)
        {
            // A quick return means the app did not open, so the web page opens instead.
            Application.OpenURL("http://www.facebook.com/ExampleStudio");
        }
    }
}
