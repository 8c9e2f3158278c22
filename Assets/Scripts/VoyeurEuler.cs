/*
 * Rescales degree limits at Start, before Voyeur compares them: a rightLimit of 300 becomes
 * 300/180 + 0.5 - 1, about 1.17, and one of 30 becomes 1.5 - 30/180 - 1, about 0.33.
 */
using UnityEngine;

public class VoyeurEuler : Voyeur
{
	
	const float eulerToQuaternionUnit = 1f / 180f;
	const float zeroEuler = 1.5f;
	
	
	
	private void Start ()
	{
		if(rightLimit >= 360)
		{
			rightLimit = 0f;
		}
		
		if(rightLimit >= 270)
		{
			rightLimit = eulerToQuaternionUnit*rightLimit + 0.5f;	
		}		
		else
		{
			rightLimit = zeroEuler - eulerToQuaternionUnit*rightLimit;
		}
		
		if(leftLimit >= 360)
		{
			leftLimit = 0f;
		}
		
		if(leftLimit > 270)
		{
			leftLimit = eulerToQuaternionUnit*leftLimit;
		}
		else
		{
			leftLimit = zeroEuler - eulerToQuaternionUnit * leftLimit; 
		}
		rightLimit--;
		leftLimit--;
	}
}
