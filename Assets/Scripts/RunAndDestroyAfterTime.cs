/*
 * Runs the action set by init once, on the first frame after timeAlive seconds, then removes only
 * this component; init must be called before that frame.
 */
using UnityEngine;

public class RunAndDestroyAfterTime : MonoBehaviour
{
	private float currentTimeAlive = 0f;
	public float maxTimeAlive;
	
	private System.Action actionToExecute;

	public void init(System.Action actionToExecute, float timeAlive)
	{
		this.actionToExecute = actionToExecute;
		maxTimeAlive = timeAlive;
	}
	
	private void Update ()
	{
		currentTimeAlive += Time.deltaTime;
		
		if(currentTimeAlive > maxTimeAlive)
		{
			actionToExecute();
			Destroy(this);
		}
	}
}
