/*
 * Moves the object along its forward axis at multiplyer units per second.
 */
using UnityEngine;

public class MoveForward : MonoBehaviour
{
	public int multiplyer;

	private void Update ()
	{
        transform.position += transform.forward * multiplyer * Time.deltaTime;
	}
}
