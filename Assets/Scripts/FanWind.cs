/*
 * Pushes rigidbodies inside the trigger with an explosion force centred on explosionPosition, at
 * most once every applyForceInSeconds.
 */
using UnityEngine;

public class FanWind : MonoBehaviour
{
	public float radius = 10.0F;
	public float power = 500.0F;
	public float applyForceInSeconds = 1f;
	public float upwardsModifier = 20.0F;
	public Transform explosionPosition;
	private float currentElapsedTime = 0;

	void OnTriggerStay(Collider other)
	{
	 	// Every collider in the trigger shares one timer, so after one body is pushed the others
	 	// wait for the next interval.
	 	if (currentElapsedTime >= applyForceInSeconds)
	 	{
	        other.rigidbody.AddExplosionForce(power, explosionPosition.position, radius, upwardsModifier);
			currentElapsedTime = 0;
	 	}
	}

	void Update()
	{
        currentElapsedTime += Time.deltaTime;
    }
}
