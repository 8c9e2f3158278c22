/*
 * Has one handler, which loads the LevelSelect scene through Loader.
 */
using UnityEngine;

public class Ending : MonoBehaviour {
	void goToLevelSelect () {
		Loader.loadScene("LevelSelect");
	}
}
