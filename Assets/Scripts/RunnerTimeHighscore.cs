/*
 * Shows the saved timeHighscore on this UILabel, formatted like 07.50.
 */
using UnityEngine;

public class RunnerTimeHighscore : MonoBehaviour {

	UILabel label;
	void Awake () {
		label = GetComponent<UILabel> ();
		label.text = PlayerPrefs.GetFloat ("timeHighscore").ToString ("00.00");
	}
}
