/*
 * Copies the serialized outline offset into the RageSpline and rebuilds its mesh on every OnGUI
 * call, which can run several times per frame.
 */
using UnityEngine;

[RequireComponent(typeof(RageSpline))]
public class RageSplineOutlineWrapper : MonoBehaviour {
	private RageSpline rageSpline;
	public float outlineOffset = 4;
	
	void Awake() {
		this.rageSpline = GetComponent<RageSpline>();
	}
	
	void OnGUI() {
		rageSpline.outlineNormalOffset = outlineOffset;
		rageSpline.RefreshMesh(true, true, false);
	}
}
