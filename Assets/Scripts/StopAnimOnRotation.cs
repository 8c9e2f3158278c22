/*
 * Stops this object's animation while its Y rotation changes by more than 0.1 degrees between
 * physics steps, and plays it otherwise.
 */
using UnityEngine;

public class StopAnimOnRotation : MonoBehaviour {
	float lastRotation;
	void Start () {}
	
	void FixedUpdate () {
		Debug.Log (Mathf.Abs(transform.rotation.eulerAngles.y - lastRotation));
		if (Mathf.Abs(transform.rotation.eulerAngles.y - lastRotation) > 0.1) {
			animation.Stop();
		} else {
			animation.Play();
		}
		// Stored every step, so the first comparison is made against 0.
		lastRotation = transform.rotation.eulerAngles.y;
	}
}
