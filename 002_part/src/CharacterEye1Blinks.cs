using UnityEngine;

/// <summary>
/// First eye sprite: visible while the player has a life left.
/// </summary>
public class CharacterEye1Blinks : MonoBehaviour {
	public static bool blinkTypeHelper=false;

	void Update() {
		renderer.enabled = Player3D.lives > 0;

		if(CharacterSpriteEyes.blinkType==1)
			Blink1();
		else if (CharacterSpriteEyes.blinkType==2)
			Blink2();
	}

	void Blink1() {
		blinkTypeHelper=true;
		CharacterEye1.blinkTypeHelper=true;
		gameObject.GetComponent<PackedSprite>().DoAnim("blink1");
	}
	void Blink2() {
		blinkTypeHelper=true;
		CharacterEye1.blinkTypeHelper=true;
		gameObject.GetComponent<PackedSprite>().DoAnim("blink2");
	}
}
