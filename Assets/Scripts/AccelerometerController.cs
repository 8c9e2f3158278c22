using UnityEngine;

public class AccelerometerController : MonoBehaviour {	
		
	/// <summary>
	/// Tilt thresholds in ascending order, each paired by index with the force in
	/// accelerationForce; the two arrays must stay the same length.
	/// </summary>
	public float[] accelerationLimits= {0.05f, 0.08f, 0.12f, 0.15f, 0.2f, 0.3f, 0.4f, 0.7f};
	public float[] accelerationForce = {320f, 400f, 500f, 550f, 600f, 700f, 1200f, 1600f};

			
	
    public void FixedUpdate()
    {	
        // Both orientation branches flip the sign of every force when the first one is not
        // positive, so the forces always end up positive and a non-positive first force never
        // lasts into the steering below.
        if(accelerationForce[0] <= 0 && Screen.orientation == ScreenOrientation.LandscapeRight)	//swap force when landscape right
        {
        	
        	for(int i = 0; i < accelerationForce.Length; i++)
        		accelerationForce[i]*=-1;
        }
        else if(accelerationForce[0] <= 0 && Screen.orientation == ScreenOrientation.LandscapeLeft)	//swap force when landscape left
        {
        	for(int i = 0; i < accelerationForce.Length; i++)
        		accelerationForce[i]*=-1;
        }
        	 
 	       
	    int moveFactor = 1;
	    	   
		for (int i = 0; i < 2; i ++)	//for right and left
		{
			if(i == 1)	moveFactor = -1;
			else 	moveFactor = 1;
	        
			for (int j = 0; j < accelerationLimits.Length; j++)		//for each acceleration limit
			{					
				// Picks the band where tilt lies between this threshold and the next one; the last
				// band has no upper limit. Tilt below 0.05 either way changes nothing.
				bool conditionLimitsMet = (i == 0) ? (Input.acceleration.x >= accelerationLimits[j])	&& 	(j == accelerationLimits.Length-1 || Input.acceleration.x < accelerationLimits[j+1]) :	//if tilt right
				 (Input.acceleration.x < -accelerationLimits[j])	&& 	(j == accelerationLimits.Length-1 || Input.acceleration.x >= -accelerationLimits[j+1]) ;	//otherwise..., tilt left
   	            
				if (conditionLimitsMet)	//when we find the right tilt amount
				{         
            	
					// Eases horizontal velocity toward the band's force at fixedDeltaTime*1.5 each
					// step, which at a 0.02 s step is a 3% move toward it.
					rigidbody.velocity = new Vector3(Mathf.Lerp(rigidbody.velocity.x, accelerationForce[j]*moveFactor, Time.fixedDeltaTime*1.5f) , rigidbody.velocity.y, rigidbody.velocity.z);
                    break;	//end the for and do not check the other accel limits (once we find the right tilt amount) 
				}           
			}					
		}
		
    }
}
