using UnityEngine;

/// <summary>
/// Static holder for the single player object and its run state; everything here assumes instance
/// is set before any call.
/// </summary>
public class Player3D
{

    public static readonly int maxLives = 3;    
    public static int lives;
    public static GameObject instance;  //instance of the player    
	public static GameObject bgInstance;
    
    public static int orbsPickedup = 0; 
        
    public static bool isDead = false;
    public static bool isHarmed = false;
    
    public static float finishTime;
    public static float timeOfDamage = 0;
    
    public static bool hadPerfectGame = false;            
    
    public static float timeRunnerDeath = 0;
    
    
    /// <summary>
    /// Restores a stopped or killed player to a playable state at the start of a run; also starts a
    /// fresh recording.
    /// </summary>
    public static void reset()
    {        
        everyplayRecord();

        lives = maxLives;
            
        instance.collider.enabled = true;   //enables collider and player rigidbody again
        instance.rigidbody.useGravity = true;
        instance.rigidbody.velocity = Vector3.zero;
        // Z position and all rotation stay frozen, so the body moves only in the X/Y plane; stop()
        // replaces these constraints, so this line must run after it.
        instance.rigidbody.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation;
        instance.GetComponent<InputHandler>().enabled = true;    //enables input handler   
        instance.GetComponent<CharacterTriggers>().enabled = true;    //enables character triggers   
	    instance.GetComponent<CharacterSkin>().enabled = true;    //enables character skin
	    
	    // Tilt steering is turned on only when neither touch buttons nor a gamepad drive the
	    // player.
	    if(!InputHandler.isTouchControlsEnabled && !Common.supportsGamepad)
	    	instance.GetComponent<AccelerometerController>().enabled = true;
	    
	    //set variables
	    isDead = false;
	    isHarmed = false;
	    hadPerfectGame = false;
	    
        instance.GetComponent<InputHandler>().reset();  //reset the input handler
        // The white trail starts narrower than the black one behind it (7.3 against 9), which
        // leaves a dark edge showing.
        instance.GetComponent<TrailRenderer>().startWidth = 7.3f;	//reset white trail
       	GameObject.Find("CharacterBackground").GetComponent<TrailRenderer>().startWidth = 9f;	//reset black trail
    }


	/// <summary>
	/// Recording starts only above the minimum Android API level; at or below it nothing is
	/// recorded and the flags stay as they were.
	/// </summary>
	public static void everyplayRecord()
	{
		if(Helpers.getAndroidAPINumber() > Common.minEveryplayAndroidAPI)
			doStartRecording();
	}


	private static void doStartRecording()
	{
		Everyplay.StartRecording();
		// Clears the flags from any earlier recording so the new one is not treated as finished or
		// ready to play.
		Common.playLastRecording = false;
		Common.recordingComplete = false;
	}


    public static void resetOrbsPickedup()
    {
        orbsPickedup = 0;
    }
    
    
    public static void resetVelocity()
    {
        instance.rigidbody.velocity = Vector3.zero; //reset the velocity when reaching exit portal
    }
    
    
    public static void resetLifes()
    {
        lives = maxLives;
    }
    

    public static void makePushable() //makes the player pushable so that he can be knocked around by objects on the floor... used in win transition
    {
		instance.collider.enabled = true;   //enables collider and player rigidbody again
        instance.rigidbody.useGravity = true;
    }


	public static void enableTrail()
	{
		// A trail time of 0.5 seconds sets how long the trail stays visible; a time of 0 in
		// disableTrail hides it.
		instance.GetComponent<TrailRenderer>().time = .5f;
		bgInstance.GetComponent<TrailRenderer>().time = .5f;
	}


	public static void disableTrail()
	{
		instance.GetComponent<TrailRenderer>().time = 0f;
		bgInstance.GetComponent<TrailRenderer>().time = 0f;
	}


    /// <summary>
    /// Freezes the clock and control while keeping physics active, unlike stop(), which also
    /// disables the collider and gravity.
    /// </summary>
    public static void enterEndGamePortal()
    {
        GameObject.Find("Timer").GetComponent<Timer>().pauseTimer();    //pauses the timer
        instance.GetComponent<InputHandler>().enabled = false;    //disables input handler
        instance.GetComponent<AccelerometerController>().enabled = false;    //disables accelerometer handler
        instance.GetComponent<CharacterTriggers>().enabled = false;    //disables character triggers   
	    instance.GetComponent<CharacterSkin>().enabled = false;    //disables character skin
    }
    
    
    public static void stop()    //stops the player on a portal
    {    
        instance.collider.enabled = false;   //disables collider and player rigidbody
        instance.rigidbody.velocity = Vector3.zero;
        // X and Y are frozen on top of a zero velocity so the player cannot slide off the portal;
        // reset() must put the constraints back.
        instance.rigidbody.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY;
        instance.rigidbody.useGravity = false;                    
        
        GameObject.Find("Timer").GetComponent<Timer>().pauseTimer();    //pauses the timer
        instance.GetComponent<InputHandler>().enabled = false;    //disables input handler
	    instance.GetComponent<AccelerometerController>().enabled = false;    //disables accelerometer handler
        instance.GetComponent<CharacterTriggers>().enabled = false;    //disables character triggers   
	    instance.GetComponent<CharacterSkin>().enabled = false;    //disables character skin
    }
    
    
    public static void kill(string killingObjectTag)    //kills the player
    {    
        // Lives are set straight to 0 on any kill, however many were left.
        lives = 0;
        isDead = true;
        IngamePanelManager.instance.disableGUI();    //disables gui
        Death.Kill(killingObjectTag); //kill using global controller KILL function
    }
    
}
