/*
 * Restarts the level from the pause or end screen. It acts only when the level has started and the
 * game is paused. It then clears the gamepad submit key, stops recording, hides the Everyplay
 * loading indicator, restores music, stops the player and calls Level.planifyStart with isEndGame.
 */
using UnityEngine;

public class btnRestart : MonoBehaviour
{
	
	public bool isEndGame;
	private GameObject Music;
	
	private GameObject cam;
	private GameObject bgEveryplayLoading;
	
	void Awake(){
		Music = GameObject.Find("Music");
		cam=GameObject.Find("UI Camera");
		bgEveryplayLoading = GameObject.Find("bgEveryplayLoading");
	}
	
	void OnClick(){
		if(Level.isStarted && Common.isPaused){
			cam.GetComponent<UICamera>().submitKey1 = KeyCode.None;
			if(Everyplay.IsSupported()){
				Everyplay.StopRecording();
			}
			Common.recordingComplete = true;
			if(bgEveryplayLoading != null){
				bgEveryplayLoading.transform.localScale = Vector3.zero;
			}
			if(Music != null){
				Music.audio.volume=1;
			}
			Player3D.stop();
			Level.planifyStart(isEndGame);
		}
	}
}
