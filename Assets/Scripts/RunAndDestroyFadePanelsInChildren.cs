/*
 * While enableFade is set, fades the alpha of every UIPanel under container from fromAlpha to
 * toAlpha over maxTimeAlive seconds. When done it clears the flag and rewinds instead of removing
 * itself.
 */
using UnityEngine;

public class RunAndDestroyFadePanelsInChildren : MonoBehaviour
{
	private float currentTimeAlive = 0f;
	public float maxTimeAlive;
	public GameObject container;
	public float fromAlpha;
	public float toAlpha;
	public bool enableFade = false;
	
	public void init(GameObject container, float transitionTime, float fromAlpha, float toAlpha)
	{
		this.container = container;
		maxTimeAlive = transitionTime;
		this.fromAlpha = fromAlpha;
		this.toAlpha = toAlpha;
	}
	
	private void updateAlpha()
	{
		float alpha = fromAlpha+(toAlpha-fromAlpha)*(currentTimeAlive/maxTimeAlive);
		
		// Panels are looked up every frame, and any panel already exactly at toAlpha is left as it
		// is.
		foreach(UIPanel panelComponent in container.GetComponentsInChildren<UIPanel>())
		{
			if(panelComponent.alpha != toAlpha)
				panelComponent.alpha = alpha;
		}
	}
	
	private void Update ()
	{
		if(enableFade)
		{
			currentTimeAlive += Time.deltaTime;
			
			updateAlpha();
			
			if(currentTimeAlive > maxTimeAlive)
			{
				enableFade = false;
				currentTimeAlive = 0;
			}
		}
	}
}
