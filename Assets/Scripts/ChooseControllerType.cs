/*
 * On an NGUI click, stores whether touch controls are enabled according to the chosen controller
 * type, then loads the ch01.lv01 scene.
 */
using UnityEngine;

public class ChooseControllerType : MonoBehaviour {

	public ControllerTypes controllerType;
	public enum ControllerTypes { Tilt, TouchControl }

	void OnClick() { // for NGUI
		if (controllerType == ControllerTypes.Tilt) {
			PlayerPrefsX.SetBool("isTouchControlsEnabled", false);
		} else if (controllerType == ControllerTypes.TouchControl) {
			PlayerPrefsX.SetBool("isTouchControlsEnabled", true);
		}

		Loader.loadScene("ch01.lv01");
	}
}
