/*
 * Trigger zone that pushes rigidbodies staying inside it, either toward pullPosition or along its
 * up axis, at most once every applyForceInSeconds. The strength depends on forceType and the
 * vertical distance to pullPosition. Common.isInsideVent is raised when force is applied and
 * cleared on exit.
 */
using UnityEngine;

public class PullerPusher : MonoBehaviour {
	public Transform pullPosition;
	public float power = 500.0f;
	public float applyForceInSeconds = 1;
	public enum ForceType {
		CONSTANT,
		BY_COEFICIENT,
		QUADRATIC,
		EXPONENTIAL
	};
	public enum PullType {
		CENTER,
		UP
	};
	public ForceType forceType;
	public PullType pullType = PullType.UP;
	public bool isPortal = false;
	/// <summary>
	/// Seconds since force was last applied; Update adds frame time and OnTriggerStay resets it to
	/// zero after pushing.
	/// </summary>
	float currentElapsedTime;
	
	void OnTriggerStay (Collider other) {
		if (currentElapsedTime >= applyForceInSeconds && !Common.isPaused){
			Common.isInsideVent = true;
		
			// Only the vertical gap counts, even when pulling toward the centre.
			float distance = Mathf.Abs(pullPosition.position.y - other.rigidbody.position.y);
			Vector3 pullDirection = Vector3.zero;
			
			switch(pullType) {
			case PullType.CENTER:
				pullDirection = (pullPosition.position - other.rigidbody.position).normalized;
				break;
			case PullType.UP:
			default:
				pullDirection = pullPosition.up;
				break;
			}
			
			// Non-constant modes divide power by the distance or one of its roots; with power 500
			// and distance 4, BY_COEFICIENT gives 125, QUADRATIC 250 and EXPONENTIAL about 315.
			switch(forceType) {
			case ForceType.CONSTANT:
				other.rigidbody.AddForce(pullDirection * power);
				break;
			case ForceType.BY_COEFICIENT:
				other.rigidbody.AddForce(pullDirection * power / distance);
				break;
			case ForceType.QUADRATIC:
				other.rigidbody.AddForce(pullDirection * power / Mathf.Sqrt(distance));
				break;
			case ForceType.EXPONENTIAL:
				other.rigidbody.AddForce(pullDirection * power / Mathf.Pow(distance, 1f / 3f));
				break;
			}
			currentElapsedTime = 0;
		}
		
		// Runs on the first stay only, since isPortal is cleared either way; if either velocity
		// component exceeds 60 in magnitude, power and the sphere collider radius are raised for
		// the rest of the object's life.
		if (isPortal) {
			isPortal = false;
			
			float tooFastForce = 60.0f;
			if (other.rigidbody.velocity.x > tooFastForce || other.rigidbody.velocity.x < -tooFastForce || other.rigidbody.velocity.y > tooFastForce || other.rigidbody.velocity.y < -tooFastForce) {
				power = 70000.0f;
				gameObject.GetComponent<SphereCollider>().radius = 48f;
			}
		}
	}
	
	void OnTriggerExit () {
		Common.isInsideVent = false;
	}
	
	void Update() {
		currentElapsedTime += Time.deltaTime;
	}
}
