/*
 * Sets the alpha of every UIWidget on this object and its children, keeping their RGB. The set
 * methods apply min or max at once and clear isFading; the start methods pick a target for Update.
 */
using UnityEngine;

public class UIWidgetTintFadeChildren: MonoBehaviour {
	public float minAlpha;
	public float maxAlpha;
	public float damping = 2.0f;
	
	public bool isFading = false;
	float targetFade = 0;
	
	public void setToMinAlpha () {
		// GetComponentsInChildren includes this object's own widgets, but only active ones by
		// default.
		foreach (UIWidget widget in GetComponentsInChildren<UIWidget>()) {
			widget.color = new Color(widget.color.r, widget.color.g, widget.color.b, minAlpha);
		}
		isFading = false;
	}
	
	public void setToMaxAlpha () {
		foreach (UIWidget widget in GetComponentsInChildren<UIWidget>()) {
			widget.color = new Color(widget.color.r, widget.color.g, widget.color.b, maxAlpha);
		}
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
			// There is no easing here. While isFading is true, each frame writes the target alpha
			// directly, and only a set method clears the flag.
			foreach (UIWidget widget in GetComponentsInChildren<UIWidget>()) {
				widget.color = new Color(widget.color.r, widget.color.g, widget.color.b, targetFade);
			}
		}
	}
}
