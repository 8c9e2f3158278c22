/*
 * Button that toggles between on-screen touch controls and tilt input, and removes itself on
 * devices without an accelerometer. Each click swaps touch control visibility against the jump
 * button panels, then refreshes the child sprite showing the current type.
 */
using UnityEngine;

public class IngameChangeTouchType : MonoBehaviour
{
	public bool startActive = true;
	
	void Start()
	{
		if(!Common.deviceSupportsAccelerometer){
			Destroy(gameObject);
		}else{
			GetComponentInChildren<ButtonControllerTypeDisplay>().changeTouchTypeSprite();
			NGUITools.SetActive(gameObject, startActive);
		}		
	}

	void OnClick(){
		if(InputHandler.isTouchControlsEnabled){
			TouchButtonController.hideTouchControls(true);
			IngamePanelManager.instance.enablePanelsOnScreenJumpButtons();
		}else{
			TouchButtonController.showTouchControls();
			IngamePanelManager.instance.disablePanelsOnScreenJumpButtons();
		}
		GetComponentInChildren<ButtonControllerTypeDisplay>().changeTouchTypeSprite();
	}
}
