/*
 * Starts a Google Analytics session and logs screenName, only when an object named GAv3 exists in
 * the scene.
 */
using UnityEngine;

public class analytics3d : MonoBehaviour {
	public GoogleAnalyticsV3 googleAnalytics;
	public string screenName;
	
	// Use this for initialization
	void Start () {
		if (GameObject.Find ("GAv3") != null) {
			googleAnalytics = GameObject.Find ("GAv3").GetComponent<GoogleAnalyticsV3> ();
			googleAnalytics.StartSession ();
			googleAnalytics.LogScreen (screenName);
		}
	}
}
