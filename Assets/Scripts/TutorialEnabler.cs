/*
 * Deactivates the TutorialUI object in every scene except ch01.lv01 and ch01.lv02.
 */
using UnityEngine;

public class TutorialEnabler : MonoBehaviour {
	void Awake () {
		if (Application.loadedLevelName != "ch01.lv01" && Application.loadedLevelName != "ch01.lv02") {
			GameObject.Find ("TutorialUI").active = false;
		}
	}
}
