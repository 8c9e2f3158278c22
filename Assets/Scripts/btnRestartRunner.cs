/*
 * Restarts the runner through Level.planifyStart(true) on click, or when Jump is fully pressed
 * more than 0.7 seconds after death.
 */
using UnityEngine;

public class btnRestartRunner : MonoBehaviour {
	void Update () {
		if (Input.GetAxis ("Jump") == 1 && Player3D.isDead && Time.time > Player3D.timeRunnerDeath + 0.7f) {
			OnClick ();
		}
	}
	
	void OnClick() {
		Level.planifyStart (true);
	}
}
