/*
 * Toggles touch controls on click, saves the choice to player prefs and refreshes the child
 * display's sprite.
 */
using UnityEngine;

public class ControllerButton : MonoBehaviour
{
	public bool startActive;

	private void Start()
	{
		// The saved setting is restored before the sprite refresh so the icon matches it.
		InputHandler.isTouchControlsEnabled = PlayerPrefsX.GetBool("isTouchControlsEnabled");
		GetComponentInChildren<ButtonControllerTypeDisplay>().changeTouchTypeSprite();
		NGUITools.SetActive(gameObject, startActive);
	}
	
	private void OnClick()
	{
        InputHandler.isTouchControlsEnabled = !InputHandler.isTouchControlsEnabled;
		PlayerPrefsX.SetBool("isTouchControlsEnabled", InputHandler.isTouchControlsEnabled);
		GetComponentInChildren<ButtonControllerTypeDisplay>().changeTouchTypeSprite();
    }
}
