/*
 * Leaves a paused level for the LevelSelect scene. It unpauses, disables the GUI, stops recording,
 * player movement and level objects, fades the camera, and loads the scene after fadeOutDuration
 * through a timed component.
 */
using UnityEngine;

public class btnLevelSelect : MonoBehaviour
{
	private bool isFadeStarted = false;
	private GameObject Music;
	private GameObject cam;
	
	void Awake(){
		Music = GameObject.Find("Music");
		cam=GameObject.Find("UI Camera");
	}
	
	void OnClick(){
		if(isFadeStarted) return;
		// Clicks act only while paused, and isFadeStarted blocks repeat clicks once the fade has
		// begun.
		if(!Common.isPaused) return;
		if(Common.isPaused){
			// timeScale goes back to 1 because btnPause sets it to 0 while paused.
			Time.timeScale=1;
			Common.isPaused = !Common.isPaused;
		}
		cam.GetComponent<UICamera>().submitKey1 = KeyCode.None;
		IngamePanelManager.instance.disableGUI();
		isFadeStarted = true;
		Everyplay.StopRecording();
		Common.recordingComplete = true;
		if(Music != null){
			Music.audio.volume = 1;
		}
		Player3D.stop();
		InputHandler.movingRight = false;
		TouchButtonController.touchBtnRightPressed = false;
		InputHandler.movingLeft = false;
		TouchButtonController.touchBtnLeftPressed = false;
		Tutorial.showPressRightTutorial = true;
		Level.levelInstance.stopLevelObjects();
		CameraFade.StartAlphaFade( Level.fadeColor , false, Level.levelInstance.fadeOutDuration);
		RunAndDestroyAfterTime routine =  Level.levelInstance.gameObject.AddComponent<RunAndDestroyAfterTime>();
		routine.init(()=>{
			Application.LoadLevel("LevelSelect");
		}, Level.levelInstance.fadeOutDuration);
	}
}
