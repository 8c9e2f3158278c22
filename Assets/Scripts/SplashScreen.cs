using UnityEngine;

public class SplashScreen : MonoBehaviour
{
	// editor properties
	public float fadeInTime = 1.0f;
	public float waitTime = 0.5f;
	public float fadeOutTime = 1.0f;
	public float fadeInDelay = 0.4f;
	public string sceneToLoad = "MainMenu";
	public Color startAlphaColor = Color.black;


	void Awake()
	{
		// lock the Screen.sleepTimeout so that we don't accidentally shut off the screen during the splash
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}


	void Start()
	{
		// Fade in after fadeInDelay, then after waitTime fade to white and load the next scene;
		// each step starts only when the previous fade finishes.
		CameraFade.StartAlphaFade(startAlphaColor, true, fadeInTime, fadeInDelay, () =>
		{
			CameraFade.StartAlphaFade(Color.white, false, fadeOutTime, waitTime, () =>
			{
				Application.LoadLevel(sceneToLoad);
			});
		});
		
	}

}
