/*
 * Scales this object to the screen's width and height in pixels on Awake.
 */
using UnityEngine;

public class IntroFader : MonoBehaviour
{
	void Awake()
	{
		transform.localScale = new Vector3(Screen.width, Screen.height, 0);
	}
}
