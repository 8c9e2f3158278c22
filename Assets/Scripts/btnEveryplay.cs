/*
 * Button that plays the last Everyplay recording. On Android API levels below
 * Common.minEveryplayAndroidAPI it hides itself and shifts its parent left.
 */
using UnityEngine;

public class btnEveryplay : MonoBehaviour
{	
	private GameObject bgEveryplayLoading;
	
	public int xVictoryPositionOffset = 75;
	
	void Awake(){
		bgEveryplayLoading = GameObject.Find("bgEveryplayLoading");
		Debug.Log(Helpers.getAndroidAPINumber());
		if(Helpers.getAndroidAPINumber()<Common.minEveryplayAndroidAPI){
			hideButton();	
		}
		
	}
	private void hideButton(){
		// With the default offset of 75, a parent at x 0 moves to x -75.
		transform.parent.transform.localPosition = new Vector3(transform.parent.transform.localPosition.x-xVictoryPositionOffset,transform.parent.transform.localPosition.y,transform.parent.transform.localPosition.z);
		NGUITools.SetActive(gameObject, false);
	}
	
	void OnClick(){
		// When the recording is not complete, the flag stays true and the loading indicator is
		// enlarged; the flag is cleared only after playback starts.
		Common.playLastRecording = true;
		if(Common.recordingComplete){
			Everyplay.SharedInstance.PlayLastRecording();
			Common.playLastRecording = false;
			bgEveryplayLoading.transform.localScale = Vector3.zero;
		}else{
			bgEveryplayLoading.transform.localScale = new Vector3(8,8,8);
		}
	}
}
