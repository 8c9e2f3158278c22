/*
 * Each frame copies the followed object's position, set 2.15 units further along z.
 */
using UnityEngine;

public class FollowObject : MonoBehaviour
{
	public GameObject toFollow;
	
	private void Update()
	{
		transform.position = new Vector3(toFollow.transform.position.x, toFollow.transform.position.y, toFollow.transform.position.z+2.15f);
	}
}
