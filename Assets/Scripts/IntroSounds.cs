using UnityEngine;

public class IntroSounds : MonoBehaviour
{
	public AudioClip hurtSound;
	public AudioClip orbPickupSound;
	public AudioClip goalEnterSound;
	public AudioClip jumpSound;
	public AudioClip diveSound;
	public AudioClip rumbleSound;
	public AudioClip rumbleSound2;

	/// <summary>
	/// Every clip keeps the shared source at full volume, so a clip still sounding keeps its level;
	/// the orb pickup plays at a much lower scale.
	/// </summary>
	private void playHurtSound()
	{
		if(Common.isSoundEnabled)
		{
			audio.volume = 1.0f;
			audio.PlayOneShot(hurtSound);
		}
	}

	private void playOrbPickupSound()
	{
		if(Common.isSoundEnabled)
		{	
			audio.volume = 1.0f;
			audio.PlayOneShot(orbPickupSound, .075f);
		}
	}
	
	private void playGoalEnterSound()
	{
		if(Common.isSoundEnabled)
		{			
			audio.volume = 1.0f;
			audio.PlayOneShot(goalEnterSound);
		}
	}
	
	private void playJumpSound()
	{
		if(Common.isSoundEnabled)
		{			
			audio.volume = 1.0f;
			audio.PlayOneShot(jumpSound);
		}
	}
	
	private void playDiveSound()
	{
		if(Common.isSoundEnabled)
		{			
			audio.volume = 1.0f;
			audio.PlayOneShot(diveSound);
		}
	}
	
	private void playRumbleSound()
	{
		if(Common.isSoundEnabled)
		{			
			audio.volume = 1.0f;
			audio.PlayOneShot(rumbleSound);
		}
	}
	
	private void playRumbleSound2()
	{
		if(Common.isSoundEnabled)
		{			
			audio.volume = 1.0f;
			audio.PlayOneShot(rumbleSound2);
		}
	}
}
