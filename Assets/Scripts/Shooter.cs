/*
 * Calls shoot each time the accumulated time passes fireRateTime, then restarts the count at zero.
 * Subclasses can override shoot and Update and still keep this timer through shootInFireTime.
 */
using UnityEngine;

public class Shooter : MonoBehaviour
{

	private float currentTime;
	public GameObject bullet;
	public float fireRateTime = 4f;
	public float shootForce = 100000f;
	
	protected virtual void Update ()
	{

		shootInFireTime();

	}
	protected void shootInFireTime()
	{
		currentTime += Time.deltaTime;

		if(currentTime > fireRateTime)
		{
			shoot();
			currentTime = 0f;
		}

	}
	protected virtual void shoot()
	{
		GameObject bulletInstance = Instantiate(bullet,transform.position, transform.rotation) as GameObject;
		bulletInstance.rigidbody.AddForce(transform.up * shootForce);
	}

}
