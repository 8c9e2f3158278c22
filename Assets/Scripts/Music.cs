using UnityEngine;
using System.Collections;

public class Music : MonoBehaviour
{
    public AudioClip[] songs;
    public ArrayList playlist = new ArrayList();
    /// <summary>
    /// A stopped song is only replaced once it has been silent for 10 Update calls in a row.
    /// </summary>
    private int songStopCounter = 0, maxStopFrames = 10;	//song detector will work every x number of frames to save processing


    // Use this for initialization
    void Awake()
    {
        // Keeps the player alive across scene loads so the music does not restart with each level.
        DontDestroyOnLoad(gameObject);
        loadPlaylist();
        playSong();
    }

    // Update is called once per frame
    void Update()
    {        
	    if (!gameObject.audio.isPlaying && Common.isMusicEnabled) //if no song is playing and music is enabled, use song detector to find what song has ended
	    	songEndedDetector();
	    // Muting works by stopping the clip every frame while music is off.
	    if(!Common.isMusicEnabled)
	        gameObject.audio.Stop();
    }


    void songEndedDetector()	//this function does not take in account the time from last song that has ended until now	
    {
        songStopCounter++;
        if (songStopCounter >= maxStopFrames)
        {
	        playNextSong();
    	    songStopCounter = 0;        
        }
    }



    void loadPlaylist() //fill up the playlist with songs
    {
        for (int i = 0; i < songs.Length; i++)
        {
            playlist.Add(songs[i]); //push each song in the songs array into the play list
        }
    }


    void playSong()
    {
        if (!gameObject.audio.isPlaying)//if no song is playing
        {
            if (Common.isMusicEnabled) //if music is enabled
            {
                // The first launch always starts with playlist entry 0; later launches start on a
                // random even index.
                if(PlayerPrefs.GetInt("firstTimePlaying") == 0)
                {
                    PlayerPrefs.SetInt("firstTimePlaying", 1);
                    Common.songPosition = 0; //set intro song
                }                    
                else
                    Common.songPosition = Random.Range(0, playlist.Count/2)*2; //select a random song
            			
                gameObject.audio.clip = (AudioClip)playlist[Common.songPosition]; //plays the selected song from the play list
                gameObject.audio.Play();
            }
        }
    }


    void playNextSong()
    {
        if (Common.isMusicEnabled) //if music is enabled
        {
            Common.songPosition++;
            // Wraps around to the first song after the last one; any index above Count would not
            // be caught here.
            if(Common.songPosition == playlist.Count) //start playing the first song
                Common.songPosition = 0;
                        
            gameObject.audio.clip = (AudioClip)playlist[Common.songPosition]; //plays next song in the play list
            gameObject.audio.Play();           

        }
    }


    void shuffle(AudioClip[] array) //shuffle the songs in the different groups smimilar to shuffling cards
    {
        // Fisher-Yates: each slot swaps with a random slot at or after it.
        for (int cardPosition = 0; cardPosition < array.Length; cardPosition++)
        {
            int rnd = Random.Range(cardPosition, array.Length);
            AudioClip temp = array[cardPosition];
            array[cardPosition] = array[rnd];
            array[rnd] = temp;
        }
    }


    void OnClick() //called when a UIButton is clicked
    {
        playSong();
    }
}
