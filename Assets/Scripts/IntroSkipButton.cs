/*
 * A click skips the intro only once WatchedIntro has been saved as 1.
 */
using UnityEngine;

public class IntroSkipButton : MonoBehaviour
{
	void OnClick()
	{
		if(PlayerPrefs.GetInt("WatchedIntro") == 1)
		{
			LoadScene.loadSceneFromIntro();
		}
	}
}
