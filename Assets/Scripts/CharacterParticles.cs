/*
 * Scales this object's particle emission down as the shared life count drops. The emission rate
 * and lifetime saved in Awake come back once lives are at three.
 */
using UnityEngine;

public class CharacterParticles : MonoBehaviour {
	float initStartLifetime;
	float initEmissionRate;

	void Awake() {
		initEmissionRate = particleSystem.emissionRate;
		initStartLifetime = particleSystem.startLifetime;
	}

	void Update() {
		checkPlayerLives();
	}

	public void reset() {
		particleSystem.startLifetime = initStartLifetime;
		particleSystem.emissionRate = initEmissionRate;
	}

	/// <summary>
	/// Zero, or any count outside one to three, stops emission.
	/// </summary>
	public void checkPlayerLives() {
		switch (Player3D.lives) {
			case 3: reset(); break;
			case 2: particleSystem.emissionRate = 35; break;
			case 1: particleSystem.emissionRate = 10; break;
			default: particleSystem.emissionRate = 0; break;
		}
	}
}
