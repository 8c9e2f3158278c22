/*
 * Fades the camera to a color, then loads the scene in the fade's completion callback. The static
 * isLoading flag makes any call during a running fade do nothing.
 */
using UnityEngine;

public class Loader : MonoBehaviour
{
	private static bool isLoading = false;
	
	public static Color fadeColor;
    public static void loadLevel(string level)
    {
		if(!isLoading)
		{
	        CameraFade.StartAlphaFade( Color.white, false, 0.5f, 0.0f, delegate {
	
		       	// The scene name is the chapter plus ".lv" plus the level, so "ch03" and "07" give
		       	// "ch03.lv07".
		       	Application.LoadLevel(Level.currentChapter+".lv"+level);
		
		       	isLoading = false;
		
		    });
		}
		isLoading = true;
    }

    public static void loadScene(string scene)
    {
		if(!isLoading)
		{
			
			if(scene == "Intro")
			{
				fadeColor = Color.black;
			}
			else
			{
				fadeColor = Color.white;
			}
			
	        CameraFade.StartAlphaFade( fadeColor, false, 0.5f, 0.0f, delegate {
	
		       	Application.LoadLevel(scene);
		
		       	isLoading = false;
		    });
		}
		isLoading = true;
    }	
}
