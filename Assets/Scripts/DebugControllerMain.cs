/*
 * Each frame, writes the joystick count and the shared gamepad-support flag to the label.
 */
using UnityEngine;

public class DebugControllerMain : MonoBehaviour {
	void Start () {
		
	}
		
	void Update () {
		gameObject.GetComponent<UILabel>().text = Input.GetJoystickNames().Length + " " + (Common.supportsGamepad);
	}
}
