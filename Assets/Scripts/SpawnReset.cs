/*
 * Records the object's local position, rotation and scale at Start and registers with
 * Level.levelInstance, so that resetTransform, resetAnimation and stopAnimation can later return
 * the object to that recorded state.
 */
using UnityEngine;

public class SpawnReset : MonoBehaviour
{

	private Vector3 spawnPosition;
	
	private Vector3 spawnScale;
	
	private Quaternion spawnRotation;
	
	public bool resetScale = false;

	void Start ()
	{
		spawnPosition = transform.localPosition;
		
		spawnRotation = transform.localRotation;
		
		spawnScale = transform.localScale;
		
		Level.levelInstance.addResettableObject(this);
	}

	public void resetTransform()
	{
		transform.localPosition = spawnPosition;
		
		transform.localRotation = spawnRotation;
		
		if(resetScale)
		{
			transform.localScale = spawnScale;
		}
	}
	
	public void resetAnimation()
	{
		if(gameObject.animation)
		{
			// In level "ch03.lv07", the object named "Wall A" is handed to its
			// ch03lv07animationController, which must be present. Every other animated object is
			// rewound, then played again if playAutomatically is set, or else stopped.
			if(Level.currentLevel == "ch03.lv07")
			{
				if(gameObject.name == "Wall A")
				{
					gameObject.GetComponent<ch03lv07animationController>().StopAnimations();
					gameObject.GetComponent<ch03lv07animationController>().runAnimation = true;
				}
				else
				{
					gameObject.animation.Rewind();
					
					if(gameObject.animation.playAutomatically)
					{
						gameObject.animation.Play();
					}
					else
					{
						gameObject.animation.Stop();
					}
				}
			}
			else
			{
				gameObject.animation.Rewind();
				
				if(gameObject.animation.playAutomatically)
				{
					gameObject.animation.Play();
				}
				else
				{
					gameObject.animation.Stop();
				}
			}
		}
	}
	
	public void stopAnimation()
	{
		if(animation)
		{
			animation.Stop();
		}
	}
}
