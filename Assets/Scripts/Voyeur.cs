/*
 * Turns toward target around anchor in bursts: tracking runs for restAfterTime seconds, pauses for
 * restingTime, then repeats. Each turn also waits for the lock-on timer to reach lockOnDelay;
 * LateUpdate turns and then resets that timer.
 */
using UnityEngine;

public class Voyeur : MonoBehaviour
{
	
	public Transform target;
	public Transform anchor;
	public Vector3 axis = Vector3.forward;
	public float rightLimit = 0.2f;
	public float leftLimit = -0.2f;
	public float offset = 0.5f;
	public float damping = 30f;
	public float restAfterTime = 2.5f;
	public float restingTime = 0.5f;
	public float lockOnDelay = .2f;
	public bool smooth = true;
	
	[SerializeField]
	protected float currentTime = 0f;
	protected float currentLockOnTime = 0f;
	
	private void Update ()
	{

		currentTime += Time.deltaTime;
		currentLockOnTime += Time.deltaTime;

		if(currentTime > restAfterTime + restingTime)
		{
			//rest
			currentTime = 0f;
		}

	}
	void LateUpdate()
	{
		lookTarget();
		
		if(currentLockOnTime > lockOnDelay)
			currentLockOnTime = 0f;
	}
	
	private void lookTarget()
	{
		
		if(currentTime < restAfterTime && currentLockOnTime >= lockOnDelay)
		{
			if(smooth)
			{
				Vector3 direction = (target.transform.position - transform.position).normalized;
				// Vector2.Dot drops z, so only the x and y parts of the two vectors are compared;
				// between -offset and offset, nothing turns.
				float dot = Vector2.Dot(direction,transform.forward);
				
				if(dot > offset)
				{
					// transform.rotation.x is a quaternion component, not an Euler angle, so the
					// limits are in that unit.
					if(transform.rotation.x < rightLimit)
					{
						transform.RotateAround(anchor.position,-axis,damping*Time.deltaTime);
					}
				}
				else if(dot < -offset)
				{
					if(transform.rotation.x > leftLimit)
					{
						transform.RotateAround(anchor.position,axis,damping*Time.deltaTime);
					}
				}
			}
			else
			{
				transform.LookAt(target);
			}
		}
	}
	
}
