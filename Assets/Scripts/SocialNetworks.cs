using UnityEngine;

public class SocialNetworks : MonoBehaviour
{


    /// <summary>
    /// If the app opens, the app switch usually delays the next check by more than a second; if it
    /// is quick, the browser page is opened as well.
    /// </summary>
    void OpenFacebookPage()
    {
    	float time = Time.realtimeSinceStartup;
        Application.OpenURL("fb://profile/000000000000000");
        if(Time.realtimeSinceStartup - time <= 1)	//if facebook app is not present, open in browser
        	Application.OpenURL ("http://www.facebook.com/ExampleStudio");

    }


	void OpenTwitterPage()
	{
		float time = Time.realtimeSinceStartup;
	    Application.OpenURL ("twitter:///user?screen_name=ExampleStudio");
	    if(Time.realtimeSinceStartup - time <= 1)	//if twitter app is not present, open in browser
        	Application.OpenURL ("http://www.twitter.com/ExampleStudio");
	}  
	
}
