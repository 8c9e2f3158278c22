using UnityEngine;

/// <summary>
/// Second eye sprite: visible from 2 lives up, and plays the respawn animation when lives return
/// from 1 to 2.
/// </summary>
public class CharacterEye2Blinks : MonoBehaviour {
	public static bool blinkTypeHelper=false;
	int previousLives = 3;

	void Update() {

		if (Player3D.lives >= 2)
			renderer.enabled = true;
		else if (Player3D.lives == 1) {
			renderer.enabled = false;
			previousLives = Player3D.lives;
		} else if (Player3D.lives == 0) {
			renderer.enabled = false;
		}
		if (Player3D.lives >= 2 && previousLives == 1)
		{
			previousLives = Player3D.lives;
			animation.Play("eyeRespawn");
		}

		if(CharacterSpriteEyes.blinkType==1)
			Blink1();
		else if (CharacterSpriteEyes.blinkType==2)
			Blink2();
	}

	void Blink1() {
		blinkTypeHelper=true;
		CharacterEye2.blinkTypeHelper=true;
		gameObject.GetComponent<PackedSprite>().DoAnim("blink1");
	}
	void Blink2() {
		blinkTypeHelper=true;
		CharacterEye2.blinkTypeHelper=true;
		gameObject.GetComponent<PackedSprite>().DoAnim("blink2");
	}
}
