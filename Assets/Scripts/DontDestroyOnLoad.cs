/*
 * Start marks this game object to survive later scene loads.
 */
using UnityEngine;

public class DontDestroyOnLoad : MonoBehaviour {
	void Start () {
		DontDestroyOnLoad(gameObject);
	}
}
