/*
 * Reads the stored best time for the loaded scene and shows it on this object's UILabel.
 */
using System.Globalization;
using UnityEngine;

public class CurrentLevelRecordTime : MonoBehaviour {
	public string timeOnLabel;
	public float levelTime;
		
	void Awake () {
		getCurrentLevelRecordTime();
	}
	
	public void getCurrentLevelRecordTime (  ) {
		levelTime = GamingNetworkHandler.getLevelTime("LevelTime_" + Application.loadedLevelName);
		// float.MaxValue counts as no recorded time, so it is shown as zero.
		if (levelTime == float.MaxValue)
			levelTime = 0;
		
		// The invariant culture keeps the separator a dot, so the Replace below works. For
		// example, 7.5 shows as "07'50".
		string formattedString = string.Format(CultureInfo.InvariantCulture, "{0:00.00}", levelTime);
		timeOnLabel = formattedString.Replace(".", "'");
		gameObject.GetComponent<UILabel>().text = timeOnLabel;
	}
}
