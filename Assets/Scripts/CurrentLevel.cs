/*
 * Builds a short label from the loaded scene name and shows it on this object's UILabel.
 */
using UnityEngine;

public class CurrentLevel : MonoBehaviour {
	string loadedLevel;
	
	void Awake () {
		loadedLevel = Application.loadedLevelName;
		// With no hyphen, "ch1.lv4" becomes "(+)1-4". With a hyphen, "ch-2.lv3" becomes "(-)2-3".
		if (loadedLevel.IndexOf("-") == -1)
			loadedLevel = loadedLevel.Replace("ch", "(+)");
		else
			loadedLevel = loadedLevel.Replace("ch-", "(-)");
		
		loadedLevel = loadedLevel.Replace(".lv", "-");
		gameObject.GetComponent<UILabel>().text = loadedLevel;
	}
}
