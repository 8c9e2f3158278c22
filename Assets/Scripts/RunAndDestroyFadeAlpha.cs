/*
 * Fades a material's alpha between two values over maxTimeAlive seconds and keeps its color
 * channels. init only sets the starting alpha; the fade runs once a caller sets enableFade, and
 * when it finishes it switches itself off and rewinds, staying attached so it can be reused.
 */
using UnityEngine;

public class RunAndDestroyFadeAlpha : MonoBehaviour
{
	private float currentTimeAlive = 0f;
	public float maxTimeAlive;
	public Material fadeMaterial;
	public float fromAlpha;
	public float toAlpha;
	public bool enableFade = false;
	

	public void init(Material material, float transitionTime, float fromAlpha)
	{
		fadeMaterial = material;
		maxTimeAlive = transitionTime;
		this.fromAlpha = fromAlpha;
		// The end value is read before the next line overwrites alpha, so the material's current
		// alpha becomes the fade's end.
		this.toAlpha = material.color.a;
		fadeMaterial.color = new Color(fadeMaterial.color.r,fadeMaterial.color.g,fadeMaterial.color.b,fromAlpha);
	}
	
	public void init(Material material, float transitionTime, float fromAlpha, float toAlpha)
	{
		fadeMaterial = material;
		maxTimeAlive = transitionTime;
		this.fromAlpha = fromAlpha;
		this.toAlpha = toAlpha;
		fadeMaterial.color = new Color(fadeMaterial.color.r,fadeMaterial.color.g,fadeMaterial.color.b,fromAlpha);
	}
	
	private void updateAlpha()
	{
		// Clamped, so the frame that passes maxTimeAlive ends exactly at toAlpha.
		float alpha = fromAlpha+(toAlpha-fromAlpha)*Mathf.Clamp01(currentTimeAlive/maxTimeAlive);
		
		fadeMaterial.color = new Color(fadeMaterial.color.r,fadeMaterial.color.g,fadeMaterial.color.b,alpha);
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
