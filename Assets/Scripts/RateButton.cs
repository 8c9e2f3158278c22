/*
 * A click opens the rating page; Awake makes this button the Play button's left neighbour for key
 * navigation.
 */
using UnityEngine;

public class RateButton : MonoBehaviour
{
    private bool isUnityiPhone;
    private bool isUnityAndroid;
    private string url;

	private void Awake()
	{

        // Set to true here, so the else branch below always runs.
        isUnityAndroid = true;
        
	    url = "http://www.studio.example/spectrum-android";
    
		if(!isUnityiPhone && !isUnityAndroid)
		{
			Destroy(gameObject);
		}
		else
		{
			GameObject.Find("ButtonPlay").GetComponent<UIButtonKeys3D>().onLeft = gameObject;
		}
	}
	
	private void OnClick()
	{
        Application.OpenURL(url);
    }
}
