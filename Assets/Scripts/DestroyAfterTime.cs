/*
 * Destroys its GameObject on the first frame its lifetime exceeds maxTimeAlive seconds.
 */
using UnityEngine;

public class DestroyAfterTime : MonoBehaviour
{
	private float currentTimeAlive = 0f;
	public float maxTimeAlive = 2f;
	
	private void Update ()
	{
		currentTimeAlive += Time.deltaTime;
		
		if(currentTimeAlive > maxTimeAlive)
			Destroy(gameObject);
	}
}
