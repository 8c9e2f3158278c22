/*
 * One handler records WatchedIntro as 1 and asks LoadScene to leave the intro. The other hides the
 * background mesh and shrinks the character, its eyes and trails to zero over 0.7 seconds.
 */
using UnityEngine;

public class IntroEnding : MonoBehaviour
{
	public GameObject Character;
	public GameObject CharacterBackground;
	public GameObject CharacterEyesParent;
	private float scaleDownTime = .7f;

	void introEnd()
	{		
		PlayerPrefs.SetInt("WatchedIntro", 1);
		// The flag is saved first, even though this call does nothing until canChangeScene is set.
		LoadScene.loadSceneFromIntro();
	}
	
	void introScaleCharacter()
	{
		Helpers.scaleToZeroInTime(Character, scaleDownTime);
	    CharacterBackground.GetComponent<MeshRenderer>().enabled = false;
		Helpers.scaleToZeroInTime(CharacterEyesParent, scaleDownTime);
		Helpers.trailToZeroInTime(Character, scaleDownTime);
		Helpers.trailToZeroInTime(CharacterBackground, scaleDownTime);
	}
}
