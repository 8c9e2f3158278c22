using UnityEngine;

public class DestroyIfLevelIsNotComplete : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		if(!Level.isComplete)
		{
			Destroy(gameObject);
		}
	}
}
