/*
 * Recycles an obstacle once the player passes recycleOffset beyond it, moving it forward two
 * offsets to a random yPositions height; with offset 20 and x 10, a player at 31 moves it to 50.
 */
using UnityEngine;

public class RunnerObstacleManager : MonoBehaviour {

	public float recycleOffset;
	
	public float[] yPositions;
	
	void Update () {
		if (transform.localPosition.x + recycleOffset < Player3D.instance.transform.position.x) {
			transform.localPosition = new Vector3 (transform.localPosition.x + recycleOffset * 2.0f, yPositions [Random.Range (0, yPositions.Length)], transform.localPosition.z);
		}
	}
}
