/*
 * Plays the jump clip once on this object's audio source each time InputHandler raises OnJump, if
 * sound is enabled.
 */
using UnityEngine;

[RequireComponent (typeof (InputHandler))]
public class JumpEffects : MonoBehaviour {
	public AudioClip jumpSound;

	void Start () {
		GetComponent<InputHandler>().OnJump += jumpEffect;
	}

	void jumpEffect() {
		if (Common.isSoundEnabled) audio.PlayOneShot(jumpSound);
	}
}
