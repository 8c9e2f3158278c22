/*
 * When music is enabled, plays this object's audio, then each frame lowers the "Music" object's
 * volume and raises this one's by 0.01.
 */
using UnityEngine;

public class IntroMusic : MonoBehaviour
{	
	private GameObject music;
	
	void Awake()
	{
		music = GameObject.Find("Music");
		if(Common.isMusicEnabled)
			audio.Play();		
	}	
	
	void Update()
	{
		if(music != null)
		{
			if(music.audio.volume > 0 && Common.isMusicEnabled)
				music.audio.volume -= .01f;
		}
		
		if(audio.volume < 1 && Common.isMusicEnabled)
			audio.volume += .01f;
	}
}
