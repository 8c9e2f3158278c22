/*
 * On wake, restarts the Music object's audio when music is enabled, then raises its volume by 0.01
 * on each unpaused frame while it is below 1.
 */
using UnityEngine;

public class MusicFadeIn : MonoBehaviour
{
    private GameObject music;
    
    private void Awake()
    {
        music = GameObject.Find("Music");

        if (Common.isMusicEnabled && music != null)
        {
            music.audio.Stop();
            music.audio.Play();
        }
    }
    
	private void Update()
	{
        if (music != null && music.audio.volume < 1 && Common.isMusicEnabled && !Common.isPaused)
		{
			music.audio.volume += 0.01f;
		}
	}
}
