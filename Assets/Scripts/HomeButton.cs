using UnityEngine;

public class HomeButton : MonoBehaviour {
	GameObject cam;
	
	// Use this for initialization
	void Start () {
		if (!Common.isUsingLeaderboards) {
			// Without leaderboards the button is moved to a fixed spot.
			transform.localPosition = new Vector3(-80f,-22f,-30);
		} 
		cam = GameObject.Find("Camera");
	}
	
	/// <summary>
	/// Red flag to tell the cam that we will not be using a space key to select a button for this screen
	/// </summary>
	void OnClick()
	{
		// Clears the submit key so the next screen does not select buttons with it.
		cam.GetComponent<UICamera>().submitKey1 = KeyCode.None;
		 Loader.loadScene("MainMenu");
	}
}
