/*
 * Shows this eye sprite only while the shared life count is three, replays a respawn animation
 * when lives climb from two back to three, and plays the blink animation chosen in
 * CharacterSpriteEyes.blinkType. It raises the helper flags that CharacterSpriteEyes waits on
 * before it clears the blink.
 */
using UnityEngine;

public class CharacterEye3Blinks : MonoBehaviour {
	public static bool blinkTypeHelper=false;
	int previousLives = 3;
	 
	void Update() {

		if (Player3D.lives == 3) 
			renderer.enabled = true;
		else if (Player3D.lives == 2) {
			renderer.enabled = false;
			previousLives = Player3D.lives;
		} else if (Player3D.lives == 1) {
			renderer.enabled = false;
			previousLives = Player3D.lives;
		} else if (Player3D.lives == 0) {
			renderer.enabled = false;
		}
		// previousLives is only recorded at two or one, and is then set back to three here, so the
		// respawn animation plays once per return from two to three.
		if (Player3D.lives == 3 && previousLives == 2)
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
		// CharacterSpriteEyes resets blinkType only once this flag and those of every other eye
		// part are raised, so until then this animation is requested again each frame.
		blinkTypeHelper=true;
		CharacterEye3.blinkTypeHelper=true;
		gameObject.GetComponent<PackedSprite>().DoAnim("blink1");
	}
	void Blink2() {
		blinkTypeHelper=true;
		CharacterEye3.blinkTypeHelper=true;
		gameObject.GetComponent<PackedSprite>().DoAnim("blink2");
	}
		
}
