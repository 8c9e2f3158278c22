using UnityEngine;

public class Rotator : MonoBehaviour
{

	public Transform target;
	public Vector3 orientation = Vector3.forward;
	public float damping = 20;
	
	// Update is called once per frame
	void Update (){
	    // damping is degrees per second around target about orientation, 20 by default.
	    transform.RotateAround(target.position, orientation, damping * Time.deltaTime);
	}
}
