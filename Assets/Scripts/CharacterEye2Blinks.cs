using UnityEngine;

/// <summary>
/// Second eye sprite: visible from 2 lives up, and plays the respawn animation when lives return
/// from 1 to 2.
/// </summary>
public class CharacterEye2Blinks : MonoBehaviour {
	public static bool blinkTypeHelper=false;
	int previousLives = 3;

	void Update() {
		if (Player3D.lives == 1)
			previousLives = 1;
		renderer.enabled = Player3D.lives >= 2;
		if (Player3D.lives >= 2 && previousLives == 1) {
			previousLives = Player3D.lives;
			animation.Play("eyeRespawn");
		}

		// Blink types 1 and 2 play "blink1" and "blink2", and the flags tell CharacterSpriteEyes.
		if (CharacterSpriteEyes.blinkType==1 || CharacterSpriteEyes.blinkType==2) {
			blinkTypeHelper=true;
			CharacterEye2.blinkTypeHelper=true;
			gameObject.GetComponent<PackedSprite>().DoAnim("blink" + CharacterSpriteEyes.blinkType);
		}
	}
}
