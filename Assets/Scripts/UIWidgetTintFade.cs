/*
 * Fades one widget's alpha while keeping its RGB. The start methods set a target that Update eases
 * toward; the set methods apply min or max at once and stop the fade.
 */
using UnityEngine;

public class UIWidgetTintFade : MonoBehaviour {
	public float minAlpha;
	public float maxAlpha;
	public UIWidget widget;
	public float damping = 2.0f;
	
	public bool isFading = false;
	float targetFade = 0;
	
	public void setToMinAlpha () {
		// Color is rebuilt whole because only its alpha should change.
		widget.color = new Color(widget.color.r, widget.color.g, widget.color.b, minAlpha);
		isFading = false;
	}
	
	public void setToMaxAlpha () {
		widget.color = new Color(widget.color.r, widget.color.g, widget.color.b, maxAlpha);
		isFading = false;
	}
	
	public void startFadeToMaxAlpha () {
		isFading = true;
		targetFade = maxAlpha;
	}
	
	public void startFadeToMinAlpha () {
		isFading = true;
		targetFade = minAlpha;
	}
	
	void Update () {
		if (isFading) {
			// For example, with alpha 0, target 1, damping 2 and deltaTime 0.05, t is 0.1, so
			// alpha becomes 0.1, then 0.19.
			widget.color = new Color(widget.color.r, widget.color.g, widget.color.b, Mathf.Lerp(widget.color.a, targetFade, Time.deltaTime * damping));
			if (targetFade == widget.color.a)
				isFading = false;
		}
	}
}
