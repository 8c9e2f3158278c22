/*
 * Eases a UISprite's fill toward minFill or maxFill. The start methods set a target that Update
 * approaches, while the set methods jump there and stop the easing.
 */
using UnityEngine;

public class UISpriteRadialFill : MonoBehaviour {
	public float minFill;
	public float maxFill;
	public UISprite widget;
	public float damping = 2.0f;
	
	public bool isChangingFill = false;
	float targetFill = 0;
	
	public void setToMinFill () {
		widget.fillAmount = minFill;
		isChangingFill = false;
	}
	
	public void setToMaxFill () {
		widget.fillAmount = maxFill;
		isChangingFill = false;
	}
	
	public void startFadeToMaxFill () {
		isChangingFill = true;
		targetFill = maxFill;
	}
	
	public void startFadeToMinFill () {
		isChangingFill = true;
		targetFill = minFill;
	}
	
	void Update () {
		if (isChangingFill) {
			// Each frame closes deltaTime*damping of the gap. For example, 0.0167*2 gives about
			// 3.3 percent at 60 fps.
			widget.fillAmount = Mathf.Lerp(widget.fillAmount, targetFill, Time.deltaTime * damping);
			if (targetFill == widget.fillAmount)
				isChangingFill = false;
		}
	}
}
