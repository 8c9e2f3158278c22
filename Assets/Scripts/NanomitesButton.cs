/*
 * A click opens the store page whose address is set in Awake.
 */
using UnityEngine;

public class NanomitesButton : MonoBehaviour
{
    private bool isUnityiPhone;
    private bool isUnityAndroid;
    private string url;
	
	private void Awake()
	{
	    // Android is set to true here, so the destroy check below never removes this button.
	    isUnityAndroid = true;
	    url = "https://play.google.com/store/apps/details?id=com.examplestudio.nanomites&hl=en";

		if(!isUnityiPhone && !isUnityAndroid)
		{
			Destroy(gameObject);
		}
	}

	private void OnClick()
	{
        Application.OpenURL(url);
    }
}
