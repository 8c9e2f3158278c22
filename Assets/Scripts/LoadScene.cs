/*
 * Controls leaving the intro. loadSceneFromIntro loads "ControllerTypeMobile" only after
 * setCanChangeSceneTrue has run, and only once; while that scene loads, Update lowers the
 * "IntroMusic" object's volume by 0.05 per frame.
 */
using UnityEngine;

public class LoadScene : MonoBehaviour
{
	public static bool sceneLoading;
	public static bool canChangeScene;	
	private GameObject introMusic;
	
	void Awake ()
	{
		sceneLoading = false;
		canChangeScene = false;
		introMusic = GameObject.Find("IntroMusic");
	}
	
	void Update ()
	{
		if(sceneLoading)
		{
			introMusic.audio.volume -= .05f;
		}
	}
	
	public static void loadSceneFromIntro()
	{
		if(!sceneLoading && canChangeScene)
		{
			Loader.loadScene("ControllerTypeMobile");
			sceneLoading = true;
			canChangeScene = true;
		}
	}
	
	void setCanChangeSceneTrue()
	{
		canChangeScene = true;
	}
}
