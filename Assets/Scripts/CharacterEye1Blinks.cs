using UnityEngine;

/// <summary>
/// First eye sprite: visible while the player has a life left.
/// </summary>
public class CharacterEye1Blinks : MonoBehaviour {
	public static bool blinkTypeHelper=false;

	void Update() {
		renderer.enabled = Player3D.lives > 0;

		// Blink types 1 and 2 play "blink1" and "blink2", and the flags tell CharacterSpriteEyes.
		if (CharacterSpriteEyes.blinkType==1 || CharacterSpriteEyes.blinkType==2) {
			blinkTypeHelper=true;
			CharacterEye1.blinkTypeHelper=true;
			gameObject.GetComponent<PackedSprite>().DoAnim("blink" + CharacterSpriteEyes.blinkType);
		}
	}
}
