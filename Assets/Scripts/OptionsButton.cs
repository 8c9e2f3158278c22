/*
 * Toggles a row of options buttons on click. Showing activates each button, enables its collider
 * and plays its background scale clip forward; hiding disables the colliders and plays the clips
 * backward from their end. The flip button is included only when the device has an accelerometer.
 * Key navigation up from this button points to the info button while the row is shown and back to
 * itself when it is hidden.
 */
using UnityEngine;

public class OptionsButton : MonoBehaviour
{
	private bool optionsIsShowing = false;
    public GameObject buttonInfo;
    public GameObject buttonMusic;
    public GameObject buttonSoundFX;
    public GameObject ButtonFlip;
    public GameObject ButtonHelp;
    public GameObject buttonInfoBG;
    public GameObject buttonMusicBG;
    public GameObject buttonSoundFXBG;
    public GameObject ButtonFlipBG;
    public GameObject ButtonHelpBG;
    private bool deviceSupportsAccelerometer;
    
	private void Awake()
	{
		// Read once, so showing and hiding use the same answer and the flip button is toggled both
		// ways or not at all.
		deviceSupportsAccelerometer = SystemInfo.supportsAccelerometer;
	}

	private void OnClick()
	{
		if(!optionsIsShowing)
		{
			enableButton(buttonInfo, buttonInfoBG, "ButtonInfoBGScale");
			enableButton(buttonMusic, buttonMusicBG, "ButtonMusicBGScale");
			enableButton(buttonSoundFX, buttonSoundFXBG, "ButtonSoundFXBGScale");
			enableButton(ButtonHelp, ButtonHelpBG, "ButtonHelpBGScale");

			if (deviceSupportsAccelerometer)
			{
				enableButton(ButtonFlip, ButtonFlipBG, "ButtonFlipBGScale");
			}

			GetComponent<UIButtonKeys3D>().onUp = buttonInfo;
		}
		else
		{
			disableButton(buttonInfo, buttonInfoBG, "ButtonInfoBGScale");
			disableButton(buttonMusic, buttonMusicBG, "ButtonMusicBGScale");
			disableButton(buttonSoundFX, buttonSoundFXBG, "ButtonSoundFXBGScale");
			disableButton(ButtonHelp, ButtonHelpBG, "ButtonHelpBGScale");

			if (deviceSupportsAccelerometer)
			{
				disableButton(ButtonFlip, ButtonFlipBG, "ButtonFlipBGScale");
			}

			GetComponent<UIButtonKeys3D>().onUp = gameObject;
		}
		
		optionsIsShowing = !optionsIsShowing;
	}
	
	private void enableButton(GameObject button, GameObject buttonBG, string animation)
	{
		NGUITools.SetActive(button, true);
		button.collider.enabled = true;
		buttonBG.animation[animation].speed = 1;
		buttonBG.animation.Play(animation);
		// The background's scale is set back to one when the row is shown.
		buttonBG.transform.localScale = Vector3.one;
	}
	
	private void disableButton(GameObject button, GameObject buttonBG, string animation)
	{
		// The button stays active and only its collider is switched off, so it can't be clicked
		// while the clip plays backward.
		button.collider.enabled = false;
		buttonBG.animation[animation].speed = -1;
		// Starting at the clip's length with speed -1 plays it from end to start.
		buttonBG.animation[animation].time = buttonBG.animation[animation].length;
		buttonBG.animation.Play(animation);
	}
}
