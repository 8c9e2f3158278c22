using UnityEngine;

public class LaserShooter : Shooter
{
	private float currentLaserTime = 0f;
	public int layerMask = -4353;
	public int layerPlayer = 256;
	public float offsetLaserMagnitude = 1.1f;
	public float laserShootDuration = 2.5f;
	private bool isShooting = false;
	
	protected override void shoot ()
	{
		RaycastHit rayInfo;
		Vector3 vectorEnd = transform.position + shootForce * transform.up;
		
		if(Physics.Raycast(transform.position, transform.up, out rayInfo,shootForce,layerMask))
		{
			
			// This is the length actually hit, used only for the debug ray.
			Vector3 trueRayEnd = transform.up * rayInfo.distance;
			
			// The drawn beam ends offsetLaserMagnitude past the hit point so it visibly reaches
			// the surface.
			vectorEnd = rayInfo.point + offsetLaserMagnitude * transform.up;
			
			
			Debug.DrawRay(transform.position,trueRayEnd,Color.green);
		}
			
		//device if laser hit player Laser Version
		RaycastHit playerRayInfo;
		if(Physics.Raycast(transform.position, transform.up, out playerRayInfo,shootForce,layerPlayer))
		{
			// Harm happens when no obstacle on layerMask is in range or the player is nearer than
			// the first one, so walls block the beam.
			if(rayInfo.collider == null || playerRayInfo.distance < rayInfo.distance)
			{
				Player3D.instance.GetComponent<CharacterSkin>().doHarm();
			}
		}
		
		
		
			
		// Only one beam object is spawned per active window; repeated calls during the window just
		// re-test for a hit.
		if(!isShooting)
		{
			GameObject bulletInstance = Instantiate(bullet,transform.position, transform.rotation) as GameObject;
			bulletInstance.gameObject.renderer.material.SetColor("_TintColor",Color.clear);
			bulletInstance.gameObject.GetComponent<LineRenderer>().SetPosition(0,transform.position);
			bulletInstance.gameObject.GetComponent<LineRenderer>().SetPosition(1,vectorEnd);
			isShooting = true;
			currentLaserTime = 0f;
		}
	}
	protected override void Update ()
	{
		if(isShooting)
			shoot();
		shootInFireTime();
		
		currentLaserTime += Time.deltaTime;
		
		// The laser stays active for laserShootDuration seconds from its shot, then becomes idle
		// until the next fire-rate tick.
		if(currentLaserTime > laserShootDuration)
		{
			currentLaserTime = 0f;
			isShooting = false;
		}
	}
}
