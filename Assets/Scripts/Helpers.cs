/*
 * Static helpers for scene objects: they switch colliders on or off and set UIPanel alpha under a
 * parent, freeze and resume Animation states, and run timed shrink and trail-width effects. Each
 * effect attaches a RunAndDestroyAction, which updates every frame and removes itself when done.
 */
using UnityEngine;

public class Helpers : MonoBehaviour
{	
	#region gameObjectFunctions
	public static void disableCollidersInChildren(GameObject parent)
	{
		// GetComponentsInChildren includes the parent itself and, by default, only active objects.
		foreach(Collider collider in parent.GetComponentsInChildren<Collider>())
		{
			collider.enabled = false;
		}
	}
	
	public static void enableCollidersInChildren(GameObject parent)
	{
		foreach(Collider collider in parent.GetComponentsInChildren<Collider>())
		{
			collider.enabled = true;
		}
	}
	
	public static void setUIPanelAlphaInChildren(GameObject parent, float alpha)
	{
		foreach(UIPanel panelComponent in parent.GetComponentsInChildren<UIPanel>())
		{
			panelComponent.alpha = alpha;
		}
	}
	#endregion
	#region animationFunctions
	public static void stopAnimation(Animation animation)
	{
		// Speed 0 freezes each state at its current time instead of stopping it, so
		// resumeAnimation continues from the same point.
		foreach(AnimationState anim in animation)
		{
			anim.speed = 0;
		}
	}
	
	public static void resumeAnimation(Animation animation)
	{
		foreach(AnimationState anim in animation)
		{
			anim.speed = 1;
		}
	}
	
	public static void restartAnimation(GameObject animationObject)
	{
		// Poses the object at the clip's first frame without starting playback.
		animationObject.SampleAnimation(animationObject.animation.clip,0);
	}
	#endregion
	#region effectsFunctions
	public static void scaleToZeroInTime(GameObject target, float time)
	{
		// The larger of the x and y scale is the start value, and init applies it at once: a scale
		// of (2,1,1) jumps to (2,2,2) and then shrinks evenly to zero.
		RunAndDestroyAction auxComponent = target.AddComponent<RunAndDestroyAction>();
		
		auxComponent.init(
				() =>
			    {
					target.transform.localScale = new Vector3(auxComponent.currentValue,auxComponent.currentValue,auxComponent.currentValue);
				},
					time,
					target.transform.localScale.x > target.transform.localScale.y
					? target.transform.localScale.x 
					: target.transform.localScale.y,
					0f
					);
	}
	
	public static void trailToZeroInTime(GameObject target, float time)
	{
		RunAndDestroyAction auxComponent = target.AddComponent<RunAndDestroyAction>();
		
		auxComponent.init(
			() =>
		    {
				target.GetComponent<TrailRenderer>().startWidth = auxComponent.currentValue;
			},
				time,
				target.GetComponent<TrailRenderer>().startWidth,
				0f
			);
	}
	#endregion
	#region platformFilters
	/// <summary>
	/// Gets the android API number
	/// </summary>
	/// <returns>
	/// The android API number,0 if is different Android platform
	/// </returns>
	public static int getAndroidAPINumber()
	{
		int APINumber = 0;
		
		string operation;

		operation = SystemInfo.operatingSystem;
		
		
		// Reads the two characters after "API-", so an operatingSystem string containing "API-19"
		// gives 19. With no marker, or fewer than two characters after it, the result is 0;
		// int.Parse throws if those characters are not a number.
		int startIndex = operation.IndexOf("API-");
		
		if(startIndex < 0 || startIndex + 6 > operation.Length)
			return APINumber;
		
		APINumber = int.Parse(operation.Substring(startIndex+4,2));
		
		return APINumber;
	}
	#endregion
}
