/*
 * Holds game-wide static flags that other scripts read and write, such as isOnline, which the
 * network classes set after sign-in and GamingNetworkHandler checks before reporting. Awake fills
 * in the device and preference flags, so any read made before it runs sees only the field
 * defaults.
 */
using UnityEngine;

public class Common : MonoBehaviour
{
	public static bool isMusicEnabled = true;
	public static bool isSoundEnabled = true;
	public static bool isUsingLeaderboards = true;
	public static bool isOnline = false;
	public static bool isShowingExit = false;
	public static readonly int minEveryplayAndroidAPI = 16;
	public static readonly string achievementPerfectSufix = "p";
	public static volatile bool isPaused = false;
	public static volatile bool playLastRecording = false;
	public static volatile bool recordingComplete = false;
	public static bool isInsideVent = false;
	public static bool tutorialHelper = false;
	public static bool hideOnScreenJumpButtons = false;
	public static bool deviceSupportsAccelerometer = false;
	public static bool isNotIPhone = false;
	
	public static bool supportsGamepad = false;
	
	public static KeyCode gamepadSubmitKey;
	
	public static int numberOfTracks = 16;
	
	public static int songPosition = 0;
	
	
	private void Awake ()
	{
		deviceSupportsAccelerometer = SystemInfo.supportsAccelerometer;
		
		// Even one connected joystick name counts as gamepad support.
		if(Input.GetJoystickNames().Length > 0)
		{
			supportsGamepad = true;
		}
		else
		{
			supportsGamepad = false;
		}
		
		isSoundEnabled = PlayerPrefsX.GetBool("isSoundEnabled",true);
		isMusicEnabled = PlayerPrefsX.GetBool("isMusicEnabled",true);
		
		// Without an accelerometer, the touch-controls preference is saved as off and the
		// on-screen jump buttons are flagged to hide.
		if(deviceSupportsAccelerometer)
		{
			hideOnScreenJumpButtons = false;
		}
		else
		{
			PlayerPrefsX.SetBool("isTouchControlsEnabled", false);
			hideOnScreenJumpButtons = true;
		}
		
		
		
		isNotIPhone = true;
	}
}
