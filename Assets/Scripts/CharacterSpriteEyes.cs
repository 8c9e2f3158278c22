/*
 * Moves the eye sprite inside its parent so it looks along the direction of travel and vertical
 * motion, and runs the shared blink timing for all eye parts. Each frame, horizontal input picks x
 * or x2, vertical speed beyond velocityToMove picks y1 or y2, and the position eases toward that
 * target at moveSpeed. Every blinkDelay seconds a random blinkType from 1 to 4 is published. The
 * eye blink scripts play it and raise their helper flags, and once all six flags are raised this
 * class lowers them and clears blinkType.
 */
using UnityEngine;

public class CharacterSpriteEyes : MonoBehaviour {
	GameObject toFollow;
	
	public float x = 3.45f;
	public float x2 = 3.45f;
	float eyesPositionX;
	
	public float y = 1.3f;
	public float y1 = 3;
	public float y2 = -1;
	float eyesPositionY;
	
	public float z = -6.05f;
	
	public float moveSpeed;

	public Dir startingEyesDirection;

	public float velocityToMove = 20;

	GameObject EyesRotating;

	public static float blinkTime;
	public static float blinkDelay = 8;

	public static int blinkType;

	
	void Start () {
		EyesRotating = GameObject.Find("EyesRotating");
		toFollow = Player3D.instance.gameObject;
		resetEyesDirection();
	}

	public void resetEyesDirection() {
		switch (startingEyesDirection) {
			case Dir.Down : lookDown(); break;
			case Dir.Up : lookUp(); break;
			case Dir.Right : lookRight(); break;
			case Dir.Left : lookLeft(); break;
		}

		// Snaps straight to the target. Up and Down set only Y, so X keeps its current value,
		// which is 0 before anything has set it.
		transform.localPosition = new Vector3(eyesPositionX, eyesPositionY, z);
	}

	
	void Update () {
		if (!Common.isPaused && Level.isStarted && !Player3D.isDead) {
			
			if (InputHandler.movingLeft) {
				lookLeft();	
			} else if (InputHandler.movingRight) {
				lookRight();
			}
			
			if (InputHandler.movingLeftByItself) {
				eyesPositionX = x2;
			} else if (InputHandler.movingRightByItself) {
				eyesPositionX = x;
			}
			
			// lookLeft and lookRight reset Y to y, and these lines then override it, so vertical
			// speed decides the height.
			if (toFollow.rigidbody.velocity.y > velocityToMove) {
				lookUp();	
			} else if (toFollow.rigidbody.velocity.y < -velocityToMove) {
				lookDown();	
			} else {
				eyesPositionY = y;
			}
			transform.localPosition = Vector3.MoveTowards(transform.localPosition, new Vector3(eyesPositionX, eyesPositionY, z), moveSpeed * Time.deltaTime);
		}
		// blinkTime and blinkDelay are static, so all instances share one schedule. Random.Range
		// with int arguments excludes the upper bound, giving 1 to 4.
		if (Time.time > blinkTime + blinkDelay) {
			blinkTime = Time.time;
			blinkType = Random.Range(1, 5);
		}
		// Type 3 is handled here, by rotating the eyes, and is cleared at once; types 1 and 2 stay
		// set until the blink scripts report back.
		if (blinkType == 3){
			EyesRotating.animation.Play("eyesRotating");
			blinkType = 0;
		}
		// Clears only after every eye part has started its blink, so blinkType stays set while any
		// flag is down.
		if (CharacterEye1.blinkTypeHelper && CharacterEye1Blinks.blinkTypeHelper && CharacterEye2.blinkTypeHelper && CharacterEye2Blinks.blinkTypeHelper && CharacterEye3.blinkTypeHelper && CharacterEye3Blinks.blinkTypeHelper)
		{
			blinkType = 0;	
			CharacterEye1.blinkTypeHelper = false;
			CharacterEye1Blinks.blinkTypeHelper = false;
			CharacterEye2.blinkTypeHelper = false;
			CharacterEye2Blinks.blinkTypeHelper = false;
			CharacterEye3.blinkTypeHelper = false;
			CharacterEye3Blinks.blinkTypeHelper = false;

		}
	}
	
	void lookRight() {
		eyesPositionX = x;
		eyesPositionY = y;
	}
	
	void lookLeft() {
		eyesPositionX = x2;
		eyesPositionY = y;
	}
	
	void lookUp() {
		eyesPositionY = y1;
	}
	
	void lookDown() {
		eyesPositionY = y2;
	}
}
