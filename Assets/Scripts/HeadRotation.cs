/*
 * Turns the head toward the direction of travel: input or automatic motion picks startYRotation or
 * reverseYRotation, and each physics step slerps toward that angle.
 */
using UnityEngine;

[AddComponentMenu("Scripts/Character/HeadRotation")]
public class HeadRotation : MonoBehaviour {
	float currentYRotation;

	public float startYRotation = 90f;
	public float reverseYRotation = 180f;
	public float rotationDamping = 5f;

	void Start () {
		currentYRotation = startYRotation;
	}
	
	void FixedUpdate () {
		if (InputHandler.movingLeft) {
			currentYRotation = reverseYRotation;
		} else if (InputHandler.movingRight) {
			currentYRotation = startYRotation;
		}

		// Automatic motion is checked after input, so it wins when both are set.
		if (InputHandler.movingLeftByItself) {
			currentYRotation = reverseYRotation;
		} else if (InputHandler.movingRightByItself) {
			currentYRotation = startYRotation;
		}

		// Keeps the current X angle, forces Z to zero, and moves by fixedDeltaTime times
		// rotationDamping of the remaining turn.
		transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(new Vector3(transform.rotation.eulerAngles.x, currentYRotation, 0)), Time.fixedDeltaTime * rotationDamping);
	}
}
