/*
 * Reacts by tag to the character entering triggers, and ignores every trigger once the level is
 * complete. A bonus portal fades out, then unlocks and loads the bonus level and switches to its
 * chapter. The goal records trophies, analytics and sound changes and starts the goal animations.
 * An orb follows the character, adds a life up to the maximum and plays its pickup effects, and a
 * level trigger runs its own action. Both portals pull the camera onto the portal and shrink the
 * character, its eye follower and the trails to zero.
 */
using UnityEngine;

public class CharacterTriggers : MonoBehaviour {
	public AudioSource orbPickupEffect;
	public AudioSource goalEnterEffect;
	public AudioSource bonusEnterEffect;
	public AudioSource levelTriggerEffect;

	public bool orbPickupPitch = false;
	public Pickup orbPickupType;
	public enum Pickup { Follow, Fade }

	public float timeToScaleDownCharacter = 1f;
	public float timeToScaleDownCharacterTrail = 1f;

	GameObject CharacterFollowerForEyes;
	GameObject CharacterBackground;

	GameObject TimerGO;
	GameObject Music;

	void Awake() {
		CharacterFollowerForEyes = GameObject.Find("CharacterFollowerForEyes");
		CharacterBackground = GameObject.Find("CharacterBackground");
		TimerGO = GameObject.Find("Timer");
		goalEnding = GameObject.Find("Goal Ending");
		Music= GameObject.Find("Music");
		if(GameObject.Find("GAv3") != null){
			googleAnalytics = GameObject.Find("GAv3").GetComponent<GoogleAnalyticsV3>();	
		}
	}

	GameObject goalEnding;
	GoogleAnalyticsV3 googleAnalytics;
	void OnTriggerEnter(Collider other) {
		if (Level.isComplete) return;

		switch(other.collider.gameObject.tag) {

		case "BonusSuccess":
			Level.isComplete = true;
			CameraFade.StartAlphaFade(Level.fadeColor, false, Level.levelInstance.fadeOutDuration);
			RunAndDestroyAfterTime destroy = Level.levelInstance.gameObject.AddComponent<RunAndDestroyAfterTime>();
			// Runs after fadeOutDuration, matching the fade just started. It looks up the bonus
			// level under the current chapter before replacing that chapter with the bonus level's
			// own.
			destroy.init(() => {
				string bonusLevel = LevelList.getBonusLevel(Level.currentChapter, Application.loadedLevelName);
				LevelList.unlockLevel(bonusLevel);
				Application.LoadLevel(bonusLevel);
				Level.currentChapter = LevelList.getLevelChapter(bonusLevel);
			}, Level.levelInstance.fadeOutDuration);
			if (Common.isSoundEnabled) {
				bonusEnterEffect.Play();
				Level.fadeOffLevelSounds();
			}
			enterOnPortalEffect(other.collider.gameObject);
			break;

		case "Success":
			// A goal reached after death is ignored before any flag is set.
			if (Player3D.isDead) return;
			goalEnding.particleSystem.Play();
			Level.isComplete = true;
			Level.isWaitingEndingAction = true;

			// The single & evaluates all three checks, so each trophy is recorded and the timer
			// paused even when an earlier check fails; && would skip the later calls.
			if (checkTimeTrophy() & checkGatheringTrophy() & checkUnharmTrophy()) {
				GamingNetworkHandler.setPerfectTrophy(true);
				Player3D.hadPerfectGame = true;
			}

			if (Level.currentLevel == "ch01.lv01") {
				LevelList.unlockLevels("ch00");
				if(Common.isOnline) GamingNetworkHandler.unlockAchievement("spectrum.ch01.lv01");
			}

			if (googleAnalytics != null) {
				googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Level Complete").SetEventAction(Level.currentLevel));
			}
			
			if (Common.isSoundEnabled) {
				goalEnterEffect.Play();
				Level.fadeOffLevelSounds();
			}
			// The volume drops to 0.4 only when music and sound are both on and the Music object
			// was found in Awake.
			if(Common.isMusicEnabled & Common.isSoundEnabled & Music != null) {
				Music.audio.volume = 0.4f;
			}
			enterOnPortalEffect(other.collider.gameObject);
			
			other.GetComponent<GoalSize>().goalSize.animation.Play("goal_size");
			other.GetComponent<GoalSize>().goalHalo.animation.Play("goal_halo_pickup");

			GoalSuctioner.suck = true;
			break;

		case "Orb":
			other.transform.parent.GetComponent<OrbFollow>().setFollow(true);

			// Turning off the collider keeps the same orb from being counted twice.
			other.collider.enabled = false;
			Player3D.orbsPickedup++;

			// The orb is still counted when lives are already at the maximum.
			if (Player3D.lives < Player3D.maxLives) 
				Player3D.lives++;

			if (orbPickupType == Pickup.Fade) {
				other.gameObject.animation.Play("orbPickup");
			} else {
				other.transform.parent.animation.Play("Orb Parent Scale");
			}

			other.GetComponent<OrbPickupCirclePointer>().orbHalo.animation.Play("orb_halo_pickup");


			// Pitch rises by 0.1 per orb, so the fifth orb gives 1.5; dividing by 10f keeps the
			// fraction.
			if (orbPickupPitch) other.audio.pitch = 1f + Player3D.orbsPickedup / 10f;
			
			if (Common.isSoundEnabled) orbPickupEffect.Play();
											
			break;

		case "LevelTrigger":
			other.GetComponent<LevelTrigger>().trigger();

			if (Common.isSoundEnabled && other.gameObject.GetComponent<LevelTrigger>().soundEnabled) levelTriggerEffect.Play();
			break;
		default: break;
		}
	}

	private bool checkTimeTrophy()
	{
		Timer TimerScript = TimerGO.GetComponent<Timer>();
		// Pausing first freezes the time that is recorded and compared.
		TimerScript.pauseTimer();
		// Truncates to two decimals: 12.3456 s becomes (int)1234.56 = 1234, then 1234 / 100f =
		// 12.34.
		Player3D.finishTime = (int)(TimerScript.currentTime * 100) / 100f;
		
		GamingNetworkHandler.setLevelTime(Player3D.finishTime);
		if (TimerScript.isReallyOverGoalTime() == false) {
			GamingNetworkHandler.setTimeTrophy(true);
			return true;
		}
		return false;
	}

	private bool checkGatheringTrophy()
	{
		// Requires the picked-up count to equal the level's orb count exactly.
		if (Level.levelOrbs == Player3D.orbsPickedup) {
			GamingNetworkHandler.setGatheringTrophy(true);
			return true;
		}
		return false;
	}

	private bool checkUnharmTrophy()
	{
		if (Player3D.isHarmed == false) {
			GamingNetworkHandler.setUnharmTrophy(true);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Centers the main camera on the portal with smoothing, hides the character background, and
	/// scales the character, its eye follower and both trails to zero over the configured times.
	/// </summary>
	void enterOnPortalEffect(GameObject sender) {
		CameraFollow cameraFollow = Camera.main.gameObject.GetComponent<CameraFollow>();
		cameraFollow.target = sender;
		cameraFollow.isCentered = true;
		cameraFollow.GetComponent<CameraFollow>().smoothFollow = true;

		Helpers.scaleToZeroInTime(Player3D.instance, timeToScaleDownCharacter);
		Helpers.scaleToZeroInTime(CharacterFollowerForEyes, timeToScaleDownCharacter);
		CharacterBackground.GetComponent<MeshRenderer>().enabled = false;

		Helpers.trailToZeroInTime(Player3D.instance, timeToScaleDownCharacterTrail);
		Helpers.trailToZeroInTime(CharacterBackground, timeToScaleDownCharacterTrail);
	}
}
