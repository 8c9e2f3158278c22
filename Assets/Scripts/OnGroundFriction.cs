/*
 * Caches the InputHandler at start and mutes the ground friction audio source whenever the game is
 * paused.
 */
using UnityEngine;

[RequireComponent (typeof (InputHandler))]
public class OnGroundFriction : MonoBehaviour {
public AudioSource onGroundFrictionEffect;

	public float currentTime;

	private InputHandler input;
	public float delayStop = 0.02f;

	public float startMagnitude = 40f;
	public float damping = 6f;

	void Start () {
		input = GetComponent<InputHandler>();
	}
	
	void FixedUpdate () {
	}

	void Update() {
		if (Common.isPaused) {
			onGroundFrictionEffect.mute = true;
		}
	}
}
