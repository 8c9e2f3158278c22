/*
 * hurt pushes the eyes 1.3 units along local z; after orbPickup, Update eases them back toward the
 * origin at 6 × deltaTime of the gap per frame.
 */
using UnityEngine;

public class IntroEyes : MonoBehaviour
{	
	public GameObject eyesParent;
	private bool orbPickedUp;
	
	public void hurt()
	{
		eyesParent.transform.localPosition = new Vector3(0,0,1.3f);
	}
	
	public void orbPickup()
	{
		orbPickedUp = true;
	}
	
	public void Update()
	{
		if(orbPickedUp)
		{
			eyesParent.transform.localPosition = Vector3.Lerp(eyesParent.transform.localPosition, Vector3.zero, Time.deltaTime * 6);
		}            
	}
}
