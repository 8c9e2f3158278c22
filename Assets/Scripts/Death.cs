/*
 * Hides and shows the character's body, background and trail through static calls on the single
 * instance stored in Awake.
 */
using UnityEngine;

public class Death : MonoBehaviour
{
	GameObject charBody;
	GameObject instance;
	GameObject characterBackground;
	GameObject deathParticleSystem;
	public static Death death;

	void Awake(){
		death = this;
	}

	void Start() {
		charBody = GameObject.Find("CharacterSphere");
		characterBackground = GameObject.Find("CharacterBackground");
		deathParticleSystem = GameObject.Find("Death Particles");
	}

	/// <summary>
	/// Start must have run first, since it fills the fields these static methods use.
	/// </summary>
	public static void Kill(string killingObjectTag) {
		death.charBody.renderer.enabled = false;
		Player3D.disableTrail();
		death.characterBackground.renderer.enabled = false;
	}

	public static void unKill() {
		death.charBody.renderer.enabled = true;
		death.characterBackground.renderer.enabled = true;
		// Also resets this object's animation to idle.
		death.animation.Play("idle");
	}
}
