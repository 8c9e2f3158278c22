/*
 * Sets this sprite and the ButtonController button's normal sprite to the icon for touch controls
 * or for the other control type, whichever is current.
 */
using UnityEngine;

public class ButtonControllerTypeDisplay : MonoBehaviour
{
	private GameObject buttonController;

	public void Awake()
	{
		// Looked up by name once, so an object named ButtonController must exist when this wakes
		// for the sprite swap to work.
		buttonController = GameObject.Find("ButtonController");
	}

	public void changeTouchTypeSprite ()
	{
		if (InputHandler.isTouchControlsEnabled)
		{
			gameObject.GetComponent<UISprite>().spriteName = "main_btn_control";
			buttonController.GetComponent<UIButton>().normalSprite = "main_btn_control";
		}
		else
		{
			gameObject.GetComponent<UISprite>().spriteName = "main_btn_control2";
			buttonController.GetComponent<UIButton>().normalSprite = "main_btn_control2";
		}
	}

}
