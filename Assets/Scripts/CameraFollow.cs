using UnityEngine;

/// <summary>
/// The level camera: follows the target at zDistance, keeping offset from it until it is centered.
/// </summary>
public class CameraFollow : MonoBehaviour
{
	public GameObject target;
	public bool smoothFollow;
	public float smoothDamping = 2.0f;
	//centered on the target (the portal at the end of a level) instead of keeping the offset
	public bool isCentered;
	public float zDistance = -150.0f;
	public Vector2 offset;

	/// <summary>
	/// Smooth mode closes a deltaTime times smoothDamping share of the gap each frame; otherwise
	/// the camera jumps straight to its place.
	/// </summary>
	void Update ()
	{
		Vector3 destination = new Vector3(target.transform.position.x, target.transform.position.y, zDistance);
		if(!isCentered)
		{
			destination += (Vector3)offset;
		}
		if(smoothFollow)
		{
			transform.position = Vector3.Lerp(transform.position, destination, Time.deltaTime * smoothDamping);
		}
		else
		{
			transform.position = destination;
		}
	}
}
