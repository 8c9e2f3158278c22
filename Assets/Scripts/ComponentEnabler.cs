/*
 * Registers itself with Level.levelInstance at Start, so enableComponents and disableComponents
 * can switch every listed component's enabled flag together.
 */
using UnityEngine;

public class ComponentEnabler : MonoBehaviour
{
	public MonoBehaviour[] components;
	
	// Use this for initialization
	void Start ()
	{
		Level.levelInstance.addComponentEnabler(this);
	}
	
	public void enableComponents()
	{
		foreach(MonoBehaviour component in components)
		{
			component.enabled = true;
		}
	}
	
	public void disableComponents()
	{
		foreach(MonoBehaviour component in components)
		{
			component.enabled = false;
		}
	}
}
