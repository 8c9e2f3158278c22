/*
 * Each frame moves here to the followed object's x and y plus offsets, at a fixed z.
 */
using UnityEngine;

public class CharacterFollow : MonoBehaviour
{
	public GameObject toFollow;
	
	public float y = 0f;
	public float z = 1.5f;
	public float x = 0.15f;
	
	private void Update()
	{
		transform.position = new Vector3(toFollow.transform.position.x + x, toFollow.transform.position.y + y, z);
	}
}
