using UnityEngine;

[RequireComponent (typeof (UIWidget))]
public class UIWidgetColorWrapper : MonoBehaviour {
	public Color color;
	UIWidget mWidget;

	void Awake() {
		mWidget = GetComponent<UIWidget>();
	}

	// Update is called once per frame
	void Update () {
		// Copied every frame, so animating this field (or its alpha) drives the widget's color.
		mWidget.color = color;
	}
}
