using UnityEngine;

[RequireComponent (typeof (UISprite))]
public class UISpriteFillWrapper : MonoBehaviour {
	public float fillAmount;
	UISprite mSprite;

	void Awake() {
		mSprite = GetComponent<UISprite>();
	}

	// Update is called once per frame
	void Update () {
		// Copied every frame, so animating this field drives the sprite's fill.
		mSprite.fillAmount = fillAmount;
	}
}
