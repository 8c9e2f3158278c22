/*
 * Removed on devices without an accelerometer; otherwise a click swaps the screen between the two
 * landscape orientations.
 */
using UnityEngine;

public class FlipButton : MonoBehaviour
{
	public bool startActive;

	private void Start()
	{
		if (!Common.deviceSupportsAccelerometer)
		{
			Destroy(gameObject);
		}
		else
		{
			NGUITools.SetActive(gameObject, startActive);
		}
	}

	private void OnClick()
	{
		// Any orientation other than LandscapeLeft, portrait included, changes to LandscapeLeft.
		if (Screen.orientation == ScreenOrientation.LandscapeLeft)
		{
			Screen.orientation = ScreenOrientation.LandscapeRight;
		}
		else
		{
			Screen.orientation = ScreenOrientation.LandscapeLeft;
		}
	}
}
