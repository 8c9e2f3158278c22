using UnityEngine;

public class SoundManager
{

	/// <summary>
	/// Flips the flag before calling, because enableMusic and disableMusic act only when the flag
	/// already matches.
	/// </summary>
	public static void changeMusicStatus()
	{
		Common.isMusicEnabled = !Common.isMusicEnabled;	//trigger the music status
		if(Common.isMusicEnabled)	//if is enabled, call enableMusic function
			enableMusic();
		else	//otherwise disable the music
			disableMusic();
	}
	
	
	public static void changeSoundStatus()
	{
		Common.isSoundEnabled = !Common.isSoundEnabled;	//trigger the sound status
		if(Common.isSoundEnabled)	//if is enabled, call enableSound function
			enableSound();
		else	//otherwise disable the sound
			disableSound();
	}
	

    public static void disableSound()
    {
        // Acts only when the flag is already false; changeSoundStatus sets it first.
        if (Common.isSoundEnabled == false)
        {
            PlayerPrefsX.SetBool("isSoundEnabled", false);
            Common.isSoundEnabled = false;
            Level.muteLevelSounds();	//mute sounds
        }
    }


    public static void enableSound()
    {
        if (Common.isSoundEnabled == true)
        {
            PlayerPrefsX.SetBool("isSoundEnabled", true);
            Common.isSoundEnabled = true;
            Level.unmuteLevelSounds(false);	//unmute sounds without playing music (false)
        }
    }
    

    public static void disableMusic()
    {
        if (!Common.isMusicEnabled)
        {
	        PlayerPrefsX.SetBool("isMusicEnabled", false);
            Common.isMusicEnabled = false;
        }
    }


    public static void enableMusic()
    {
        if (Common.isMusicEnabled)
        {
	        PlayerPrefsX.SetBool("isMusicEnabled", true);
            Common.isMusicEnabled = true;
            // For 6 tracks this gives -1, 1 or 3; the next song played moves it on by one, to an
            // even index.
            Common.songPosition = Random.Range(0, Common.numberOfTracks/2)*2 - 1;	//doubled all songs for 'crappy' sound feautres, so always odd numbers (as they are the good ones), decrees next song by 1
        }
    }
    
}
