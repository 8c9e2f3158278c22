/*
 * Moves currentValue linearly from fromValue to toValue over maxTimeAlive seconds and calls
 * updateAction after each change, then removes itself.
 */
using UnityEngine;

public class RunAndDestroyAction : MonoBehaviour
{
	private float currentTimeAlive = 0f;
	public float maxTimeAlive;
	public float currentValue = 0f;
	public float fromValue;
	public float toValue;
	public System.Action updateAction;
	
	public void init(System.Action updateAction, float transitionTime, float fromValue, float toValue)
	{
		maxTimeAlive = transitionTime;
		this.fromValue = fromValue;
		this.toValue = toValue;
		this.updateAction = updateAction;
		// Running once here applies fromValue right away, before the first Update.
		updateDiferential();
	}
	
	private void updateDiferential()
	{
		// Going from 2 to 0 over 1 second gives 1.5 at 0.25 seconds; past the end, the value snaps
		// to toValue.
		currentValue = fromValue+(toValue-fromValue)*(currentTimeAlive/maxTimeAlive);
		if(currentTimeAlive > maxTimeAlive)
			currentValue = toValue;
		updateAction();
	}
	
	private void Update ()
	{
		currentTimeAlive += Time.deltaTime;
		
		updateDiferential();
		
		
		if(currentTimeAlive > maxTimeAlive)
		{
			Destroy(this);
		}
	}
}
