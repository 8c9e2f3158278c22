/*
 * On Awake, unless a gamepad is supported or on-screen jump buttons are hidden, reveals one
 * control layout chosen by the saved isTouchControlsEnabled preference: the two bottom panels, or
 * the dive and jump panels with their backgrounds set to white.
 */
using UnityEngine;

public class mobileControlsAlpha : MonoBehaviour {

	bool isTouchControlsEnabled;

	void Awake () {
		isTouchControlsEnabled = PlayerPrefsX.GetBool("isTouchControlsEnabled");
		if (!Common.supportsGamepad && !Common.hideOnScreenJumpButtons) {
			if (isTouchControlsEnabled) {
				GameObject.Find ("Panel BottomLeft").GetComponent<UIPanel>().alpha = 1;
				GameObject.Find ("Panel BottomRight").GetComponent<UIPanel>().alpha = 1;
			} else {
				GameObject.Find ("Panel BottomLeft Dive").GetComponent<UIPanel>().alpha = 1;
				GameObject.Find ("Panel BottomRight Jump").GetComponent<UIPanel>().alpha = 1;
				GameObject.Find ("bgDive").GetComponent<UISprite>().color = Color.white;
				GameObject.Find ("bgJump").GetComponent<UISprite>().color = Color.white;
			}
		}
	}
}
