using UnityEngine;

// Rotates the attached game object
[AddComponentMenu("Scripts/PhysicalObject/Spinner")]
public class Spinner : MonoBehaviour 
{
	// How fast the object should spin
	public float damping = 100.0f;

	void Update() 
	{
		// damping acts as degrees per second around the local up axis.
		transform.Rotate(Vector3.up * Time.deltaTime * damping);
	}
}
