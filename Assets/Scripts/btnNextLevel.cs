/*
 * Advances from a finished level. The button is hidden in bonus levels. On click it clears the
 * gamepad submit key, restores music volume and chooses a target scene. It then fades the camera
 * and loads that scene after the fade through a RunAndDestroyAfterTime component, and stops
 * recording and disables the GUI.
 */
using UnityEngine;

public class btnNextLevel : MonoBehaviour
{
	private GameObject cam;
	private GameObject Music;
	
	void Start(){
		if(LevelList.isInBonusLevel()){
			gameObject.SetActive(false);
		}
		cam = GameObject.Find("UI Camera");		
		Music = GameObject.Find("Music");
	}
	
	void OnClick(){
		cam.GetComponent<UICamera>().submitKey1 = KeyCode.None;
		if(Music != null){
			Music.audio.volume = 1;
		}
		if(!LevelList.isLastLevel(Level.currentChapter,Level.currentLevel)){
			
			// Finishing level 09 of a chapter whose name has no hyphen returns to LevelSelect when
			// the first nine levels are not all beaten. For example, "ch01.lv09" goes back when
			// firstNineLevelsBeat("ch01") is false.
			if(Level.currentLevel == (Level.currentChapter+".lv09") && !LevelList.firstNineLevelsBeat(Level.currentChapter) && !Level.currentChapter.Contains("-")){
			CameraFade.StartAlphaFade( Level.fadeColor , false, Level.levelInstance.fadeOutDuration);
			RunAndDestroyAfterTime routine =  Level.levelInstance.gameObject.AddComponent<RunAndDestroyAfterTime>();
			routine.init(()=>{
					Application.LoadLevel("LevelSelect");
				}, Level.levelInstance.fadeOutDuration);
			}else{
			CameraFade.StartAlphaFade( Level.fadeColor , false, Level.levelInstance.fadeOutDuration);
			RunAndDestroyAfterTime routine =  Level.levelInstance.gameObject.AddComponent<RunAndDestroyAfterTime>();
			routine.init(()=>{
				Application.LoadLevel(LevelList.getNextLevel(Level.currentChapter,Level.currentLevel));
			}, Level.levelInstance.fadeOutDuration);
			}
		}else if(Level.currentChapter=="ch03"){
			LevelSelect.isGoingToNextChapter = true;
			CameraFade.StartAlphaFade( Color.black , false, Level.levelInstance.fadeOutDuration+3);
			RunAndDestroyAfterTime routine =  Level.levelInstance.gameObject.AddComponent<RunAndDestroyAfterTime>();
			routine.init(()=>{
					Application.LoadLevel("Ending");
				}, Level.levelInstance.fadeOutDuration+3);
		}else{
			LevelSelect.isGoingToNextChapter = true;
			CameraFade.StartAlphaFade(Level.fadeColor,false,Level.levelInstance.fadeOutDuration);
			RunAndDestroyAfterTime routine =  Level.levelInstance.gameObject.AddComponent<RunAndDestroyAfterTime>();
			routine.init(()=>{
				Application.LoadLevel("LevelSelect");
			}, Level.levelInstance.fadeOutDuration);
		}
		if(Everyplay.IsSupported()){
			Everyplay.StopRecording();
		}
		// recordingComplete is set even where Everyplay is unsupported.
		Common.recordingComplete = true;
		IngamePanelManager.instance.disableGUI();
	}
}
