/*
 * Destroys its GameObject on the first physics step it stays touching a collider.
 */
using UnityEngine;

public class DestroyOnCollision : MonoBehaviour
{

	private void OnCollisionStay (Collision collision)
	{
		Destroy(gameObject);
	}
}
