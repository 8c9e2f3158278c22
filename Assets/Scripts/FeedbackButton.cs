/*
 * On click, opens a mailto link with a prefilled subject and a body listing device model, device
 * type, OS, a fixed version string and local time.
 */
using System;
using UnityEngine;

public class FeedbackButton : MonoBehaviour {
	void OnClick () {
		string deviceModel = SystemInfo.deviceModel;
		string deviceType = SystemInfo.deviceType.ToString();
		string deviceOs = SystemInfo.operatingSystem.ToString();
		string currentVersion = "0.9";
		string dateOfSubmission = System.DateTime.Now.ToString();
		
		// Only spaces are encoded, as %20; other characters pass into the link unchanged.
		deviceModel = deviceModel.Replace(" ", "%20");
		deviceType = deviceType.Replace(" ", "%20");
		deviceOs = deviceOs.Replace(" ", "%20");
		dateOfSubmission = dateOfSubmission.Replace(" ", "%20");
		
		// The leading encoded line breaks leave blank room for the user's text above the marked
		// device block.
		Application.OpenURL("mailto:contact@studio.example?subject=" + "Spectrum%20Beta%20Test" + "&body=" + "%0D%0A%0D%0A%0D%0A%0D%0A%0D%0A" + "---------DO%20NOT%20DELETE------" + "%0D%0A" +
			"Game:%20Spectrum" + "%0D%0A" + "Device%20Model:%20" + deviceModel + "%0D%0A" + "Device%20Type:%20" + deviceType + "%0D%0A" + "Version%20" + currentVersion + "%0D%0A" +
			"OS:%20" + deviceOs + "%0D%0A" + "Date:%20" + dateOfSubmission + "%0D%0A" + "-----------------------------------");
	}
}
