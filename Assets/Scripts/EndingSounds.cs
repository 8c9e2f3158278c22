/*
 * Plays the shake or boom clip once on this object's AudioSource, but only while sound is enabled.
 */
using UnityEngine;

public class EndingSounds : MonoBehaviour {
	public AudioClip shakeSound;
	public AudioClip cinematicBoom;
	
	void playShakeSound () {
		if (Common.isSoundEnabled)
			audio.PlayOneShot(shakeSound);
	}
	
	void playCinematicBoomSound () {
		if (Common.isSoundEnabled)
			audio.PlayOneShot(cinematicBoom);
	}
}
