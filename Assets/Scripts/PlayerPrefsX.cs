/*
 * Stores booleans in PlayerPrefs as the integers 1 or 0.
 */
using UnityEngine;

public class PlayerPrefsX {
	
	public static void SetBool(string name, bool booleanValue) {
		PlayerPrefs.SetInt(name, booleanValue ? 1 : 0);
	}
 
 	
	public static bool GetBool(string name) {
		// Any value other than 1 gives false, and a missing key reads as 0.
		return PlayerPrefs.GetInt(name) == 1 ? true : false;
	}
	
	public static bool GetBool(string name, bool defaultValue) { 
	    // defaultValue is used only when the key is absent.
	    if(PlayerPrefs.HasKey(name)) {
	        return GetBool(name);
	    }
	    return defaultValue;
	}
}
