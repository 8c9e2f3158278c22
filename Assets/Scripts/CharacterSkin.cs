/*
 * Checks for obstacles around the character each unpaused physics step and turns them into damage,
 * death or breaking. An overlap sphere of radius 4 on layerMask finds colliders, and each
 * collider's tag decides the outcome: DeathObstacle kills at once, Obstacle costs a life while
 * canBeDamaged allows, and BreakableObstacle is hit once per contact. Damage stamps
 * Player3D.timeOfDamage, and canBeDamaged becomes true again only after invulnerableTime has
 * passed since then. A death either fades and schedules a restart, or in runner mode stops play,
 * saves a time high score and shows the end panel.
 */
using UnityEngine;
using System.Collections;

[AddComponentMenu("Scripts/Character/CharacterSkin")]
[RequireComponent (typeof (InputHandler))]
public class CharacterSkin : MonoBehaviour {
	private static readonly float flashOffset = 0.001f;

	public GameObject prevCollider;

	float timeOfCollisionExit;

	public float invulnerableTimeLevelBegins = 3;
	public float invulnerableTime = 2;

	public bool godMode = false;

	public AudioSource deadEffect;
	public AudioSource harmEffect;

	public GameObject charLight;

	GameObject hurtParticleSystem;

	public GameObject hurtPSPrefab;
	public GameObject killPSPrefab;

	GoogleAnalyticsV3 googleAnalytics;

	public int layerMask = 512;

	public bool canBeDamaged = true; 
	public bool canBreak = true;
	
	void Start () {
		// Sets timeOfDamage so that timeOfDamage plus invulnerableTime equals
		// invulnerableTimeLevelBegins: with the defaults this gives 3 - 2 = 1, and 1 + 2 = 3
		// seconds after load.
		Player3D.timeOfDamage = invulnerableTimeLevelBegins - invulnerableTime;
		hurtParticleSystem = GameObject.Find("Hurt Particles");
		if(GameObject.Find("GAv3") != null){
			googleAnalytics = GameObject.Find("GAv3").GetComponent<GoogleAnalyticsV3>();
		}
	}

	void FixedUpdate () {
		if (!Common.isPaused) {
			checkObstacleCollisions();
		}
	}

	void checkObstacleCollisions() {

		// The default mask of 512 selects layer 9 alone.
		Collider[] hitColliders = Physics.OverlapSphere(transform.position, 4f, layerMask);
		if (hitColliders.Length > 0) {
			for (int i = 0; i < hitColliders.Length; i++) {
				// The three nested ifs act as one condition: a collider whose name differs from
				// the previous one re-enables damage once the invulnerable window is over.
				if (prevCollider != null)
				if (hitColliders[i].gameObject.name != prevCollider.gameObject.name)
				if (Time.timeSinceLevelLoad > (Player3D.timeOfDamage + invulnerableTime)) {
					canBeDamaged = true;
				}
				// prevCollider takes each hit in turn, so after the loop it holds the last
				// collider found.
				prevCollider = hitColliders[i].gameObject;

				if (prevCollider.gameObject.tag == "DeathObstacle") {
					if (!Player3D.isDead) {
						if (!Player3D.instance.GetComponent<InputHandler>().runnerMode) {
							LifeBonus.setlifeBonusColor(false);
							killAndFade("DeathObstacle");
						} else {
							killRunnerMode("DeathObstacle");
						}
					} 
				} else if (prevCollider.gameObject.tag == "Obstacle" && canBeDamaged) {
					if (!Player3D.isDead) {
						doHarm();
					} 
				} else if (prevCollider.gameObject.tag == "BreakableObstacle" && canBreak) {
					prevCollider.gameObject.GetComponent<Breakable>().hit();
					// canBreak becomes true again only in a step where the sphere finds nothing,
					// so one unbroken contact triggers at most one hit.
					canBreak = false;
				}
			}
		} else {
			prevCollider = null;
			canBreak = true;
		}

		if (Time.timeSinceLevelLoad > (Player3D.timeOfDamage + invulnerableTime)) {
			canBeDamaged = true;
		}
	}

	public void doHarm() {	
		if (!godMode && canBeDamaged) {
			damagedAction();
		}
	}

	void damagedAction()
	{
		// Lives drop before the switch: going from 3 to 2, or from 2 to 1, only flashes the
		// screen, while reaching 0 or below kills and fades.
		Player3D.lives--;
		Player3D.isHarmed = true;
		canBeDamaged = false;
		
		LifeBonus.setlifeBonusColor(false);
		
		// Starts the invulnerable window that checkObstacleCollisions measures against
		// timeSinceLevelLoad.
		Player3D.timeOfDamage = Time.timeSinceLevelLoad;

		if (Common.isSoundEnabled) harmEffect.Play();

		Instantiate(hurtPSPrefab, transform.position, Quaternion.identity);

		switch (Player3D.lives) {
			case 2 : CameraFade.StartAlphaFade(Level.fadeColor, true, flashOffset, Level.levelInstance.deadFlashDuration); break;
			case 1 : CameraFade.StartAlphaFade(Level.fadeColor, true, flashOffset, Level.levelInstance.deadFlashDuration); break;
			default : killAndFade("Obstacle"); break;
		}
	}

	public void killRunnerMode(string killingObjectTag)	{
		Player3D.kill(killingObjectTag);
		Player3D.timeRunnerDeath = Time.time;

		// GetFloat returns 0 when no high score has been saved, so any positive run time is stored
		// the first time. The timer's label text is then copied into the high score label.
		if (GameObject.Find("Timer").GetComponent<Timer>().currentTime > PlayerPrefs.GetFloat("timeHighscore")) {
			PlayerPrefs.SetFloat("timeHighscore", GameObject.Find("Timer").GetComponent<Timer>().currentTime);
			GameObject.Find ("TimeHighscore").GetComponent<UILabel>().text = GameObject.Find("Timer").GetComponent<UILabel>().text;
		}
		GameObject.Find("EndGamePanelCenter").GetComponent<UIPanel>().enabled = true;
		GameObject.Find("EndGamePanelCenter").GetComponent<UIPanel>().alpha = 1f;
		GameObject.Find("btnEndRestart").collider.enabled=true;
		
		if (Common.isSoundEnabled) deadEffect.Play();
		Player3D.stop();
		if (Everyplay.IsSupported()) Everyplay.StopRecording();
		
		Common.recordingComplete = true;
	}

	public void killAndFade(string killingObjectTag) {
		Instantiate(killPSPrefab, transform.position, Quaternion.identity);
		Player3D.kill(killingObjectTag);

		CameraFade.StartAlphaFade(Level.fadeColor, true, flashOffset, Level.levelInstance.deadFlashDuration);

		if (Common.isSoundEnabled) deadEffect.Play();
		if (killingObjectTag == "DeathObstacle" && Common.isSoundEnabled) harmEffect.Play();

		// The restart is handed to a component added to this object: Level.planifyStartFromDead
		// runs after deadFlashDuration plus deadFlashPostWaiting, minus flashOffset.
		RunAndDestroyAfterTime destroy = gameObject.AddComponent<RunAndDestroyAfterTime>();
		destroy.init(Level.planifyStartFromDead, Level.levelInstance.deadFlashDuration + Level.levelInstance.deadFlashPostWaiting - flashOffset);

		Player3D.stop();
		// The analytics event is sent fadeOutDuration seconds later, and only if the GAv3 object
		// was found in Start.
		StartCoroutine("LogDeath", Level.levelInstance.fadeOutDuration);
	}

	IEnumerator LogDeath(float waitTime) {
		yield return new WaitForSeconds(waitTime);
		if (googleAnalytics != null) {
			googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Death").SetEventAction(Level.currentLevel));
		}
		yield return null;
	}
}
