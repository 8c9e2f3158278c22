using UnityEngine;

public class DestroyOnRestart : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		// The level keeps a list of these objects so it can remove them on restart.
		Level.levelInstance.addDestroyOnRestartObject(gameObject);
	}
}
