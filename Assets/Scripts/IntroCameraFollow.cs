/*
 * Puts this object at the target's x and y and at a fixed z each frame, either easing there by
 * smoothDamping or snapping.
 */
using UnityEngine;

public class IntroCameraFollow : MonoBehaviour
{			
	public GameObject target;	
	public bool smoothFollow;
	public float smoothDamping = 2.0f;	
	public float zDistance = -150.0f;
	
	void Update ()
	{
		if(smoothFollow)
		{	
			Vector3 destination = new Vector3(target.transform.position.x, target.transform.position.y, zDistance);
			// Each frame closes deltaTime × damping of the gap, for example 3 × 0.02, or 6%.
			transform.position = Vector3.Lerp(transform.position, destination, Time.deltaTime * smoothDamping);
		}
		else
		{
			transform.position = new Vector3(target.transform.position.x, target.transform.position.y, zDistance);			
		}
	}
}
