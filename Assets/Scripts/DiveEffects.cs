/*
 * Plays the dive clip once on this object's audio source each time InputHandler raises OnDive, if
 * sound is enabled.
 */
using UnityEngine;

[RequireComponent (typeof (InputHandler))]
public class DiveEffects : MonoBehaviour {
	public AudioClip diveSound;

	void Start () {
		GetComponent<InputHandler>().OnDive += diveEffect;
	}

	void diveEffect() {
		if (Common.isSoundEnabled) audio.PlayOneShot(diveSound);
	}
}
