using UnityEngine;

public class testPhysics : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Physics steps match the 30 fps target, so each frame gets one fixed step.
		Application.targetFrameRate = 30;
		Time.fixedDeltaTime = 1f/30f;
	}
}
