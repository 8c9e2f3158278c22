using UnityEngine;

public class EndGameAnimationControl : MonoBehaviour {
	public GameObject gathering;
	public GameObject perfectEffect;
	public static bool isOrbCountEnd;
	public GameObject gamepadSelectOption;
	public GameObject gamepadBonusSelectOption;
	
	GameObject InnerCircleTime;
	GameObject InnerCircleTimeGlow;
	GameObject InnerCircleLifeGlow;
	GameObject InnerCircleLife05;
	GameObject InnerCircleLife;
	
	GameObject PerfectTrophy;
	
	Timer timer;
	GameObject InnerCircleOrbs;
	GameObject InnerCircleOrbsGlow;
	GameObject InnerCircleOrbs05;
	
	GameObject LifeCenterContainer;
	GameObject LifeUnharmSmallBar;
	
	public AudioClip achievementSound1;
	public AudioClip achievementSound2;
	public AudioClip achievementSound3;
	public AudioClip failedAchievementSound;
	public AudioClip perfectSound;
	public AudioClip notPerfectSound;
	public static int achievementCounter;
	
	public void Awake () {
		InnerCircleTime = GameObject.Find("InnerCircleTime");
		InnerCircleTimeGlow = GameObject.Find("InnerCircleTimeGlow");
		InnerCircleLifeGlow = GameObject.Find("InnerCircleLifeGlow");
		InnerCircleLife05 = GameObject.Find("InnerCircleLife0.5");
		InnerCircleLife = GameObject.Find("InnerCircleLife");
		
		PerfectTrophy = GameObject.Find("PerfectTrophy");
		
		timer = GameObject.Find("Timer").GetComponent<Timer>();
		InnerCircleOrbs = GameObject.Find("InnerCircleOrbs");
		InnerCircleOrbsGlow = GameObject.Find("InnerCircleOrbsGlow");
		InnerCircleOrbs05 = GameObject.Find("InnerCircleOrbs0.5");
		
		LifeCenterContainer = GameObject.Find("LifeCenterContainer");
		LifeUnharmSmallBar = GameObject.Find("LifeUnharmSmallBar");
	}
	
	public void playGatheringAnimation () {
		if (!Level.isComplete)
			return;
		gathering.animation.Play();
	}
	
	public void litAchievedTime () {
		if (!timer.isReallyOverGoalTime()) {
			InnerCircleTime.GetComponent<UISprite>().enabled = true;
			InnerCircleTimeGlow.GetComponent<UISprite>().enabled = true;
			achievementCounter++;
			if (Common.isSoundEnabled)
				playAchievementSound();
		} else {
			InnerCircleTimeGlow.GetComponent<UISprite>().enabled = false;
			achievementCounter = 0;
			if (Common.isSoundEnabled)
				audio.PlayOneShot(failedAchievementSound);
		}
		
		if (LevelList.isInBonusLevel())
			UICamera.selectedObject = gamepadBonusSelectOption;
		else
			UICamera.selectedObject = gamepadSelectOption;
	}
	
	public void startGatheringCounter () {
		UILabel label = gathering.GetComponentInChildren<UILabel>();
		label.text = Player3D.orbsPickedup.ToString();
	}
	
	public void startUnharmDisplay () {
		GameObject.Find("LifeUnharmBar").GetComponent<UISprite>().enabled = true;
		GameObject.Find("LifeUnharmSmallBar").GetComponent<UISprite>().enabled = true;
	}
	
	public void litAchievedUnharm () {
		InnerCircleLifeGlow.GetComponent<UISprite>().enabled = true;
		
		if (Player3D.isHarmed) {
			InnerCircleLife05.GetComponent<UISprite>().enabled = true;
			InnerCircleLifeGlow.GetComponent<UISprite>().enabled = false;
			LifeUnharmSmallBar.GetComponent<UISprite>().spriteName = "victory_life_small_empty";
			LifeUnharmSmallBar.GetComponent<UISprite>().color = new Color(255, 255, 255, 0);
			achievementCounter = 0;
			if (Common.isSoundEnabled)
				audio.PlayOneShot(failedAchievementSound);
		} else {
			InnerCircleLife.GetComponent<UISprite>().enabled = true;
			InnerCircleLifeGlow.GetComponent<UISprite>().enabled = true;
			LifeUnharmSmallBar.GetComponent<UISprite>().spriteName = "victory_life_small_full";
			LifeUnharmSmallBar.GetComponent<UISprite>().color = new Color(255, 255, 255, 0);
			achievementCounter++;
			if (Common.isSoundEnabled)
				playAchievementSound();
		}
	}
	
	public void playAchievementSound () {
		if (achievementCounter == 1) {
			audio.PlayOneShot(achievementSound1);
		} else if (achievementCounter == 2) {
			audio.PlayOneShot(achievementSound2);
		} else if (achievementCounter == 3) {
			audio.PlayOneShot(achievementSound3);
		}
	}
	
	public void litAchievedGather () {
		if (Level.levelOrbs == Player3D.orbsPickedup) {
			InnerCircleOrbs.GetComponent<UISprite>().enabled = true;
			InnerCircleOrbsGlow.GetComponent<UISprite>().enabled = true;
			achievementCounter++;
			if (Common.isSoundEnabled)
				playAchievementSound();
		} else {
			InnerCircleOrbs05.GetComponent<UISprite>().enabled = true;
			InnerCircleOrbsGlow.GetComponent<UISprite>().enabled = false;
			InnerCircleOrbsGlow.GetComponent<UIWidgetColorWrapper>().color = Color.white;
			achievementCounter = 0;
			if (Common.isSoundEnabled)
				audio.PlayOneShot(failedAchievementSound);
		}
	}
	
	public void resetGathering () {
		UILabelTimedCounter labelTimedCounter = gathering.GetComponentInChildren<UILabelTimedCounter>();
		labelTimedCounter.reset();
		InnerCircleOrbsGlow.GetComponent<UIWidgetTintFade>().startFadeToMinAlpha();
		InnerCircleOrbs.GetComponent<UISpriteRadialFill>().startFadeToMinFill();
	}

	public void startGatheringFillBar () {
		InnerCircleOrbsGlow.GetComponent<UIWidgetTintFade>().startFadeToMaxAlpha();
	}
	
	public void stopAnimation () {
		Helpers.stopAnimation(animation);
	}
	
	public void stopIfNotOrbCountEnded () {
		if (!isOrbCountEnd)
			Helpers.stopAnimation(animation);
	}
	
	public void playPerfectAnimation () {
		if (!Level.isComplete)
			return;
		
		GameObject outerCircle = GameObject.Find("OuterCircle");
		outerCircle.GetComponent<UISprite>().enabled = true;
		outerCircle.transform.parent.animation.Play();
		
		if (Player3D.hadPerfectGame) {
			GameObject effect = Instantiate(perfectEffect) as GameObject;
			effect.transform.parent = this.transform;
			effect.transform.localPosition = Vector3.zero;
			effect.transform.localScale = Vector3.one;
			effect.AddComponent<DestroyOnRestart>();
			effect.AddComponent<DestroyIfLevelIsNotComplete>();
			effect.renderer.material.renderQueue = 2500;
			
			outerCircle.GetComponent<UIWidgetColorWrapper>().enabled = false;
			Color savedColor = outerCircle.GetComponent<UISprite>().color;
			outerCircle.GetComponent<UISprite>().color = new Color(savedColor.r, savedColor.g, savedColor.b);
			outerCircle.animation.Play("OuterCirclePerfect");
			
			PerfectTrophy.GetComponent<UISprite>().enabled = true;
			if (Common.isSoundEnabled)
				audio.PlayOneShot(perfectSound);
		} else {
			outerCircle.animation.Play("OuterCirclePerfectFail");
			outerCircle.GetComponent<UIWidgetColorWrapper>().enabled = true;
			if (Common.isSoundEnabled)
				audio.PlayOneShot(notPerfectSound);
		}
	}
		
	public void stopRecordingEndGame () {
		startEveryPlay();
	}
	
	//Secure the end of each part of the Spectrum Rage experience!
	//It is too cool to be simply stopped from recording
	//Especially with those amazing transitions.
	void startEveryPlay () {
		if (Everyplay.IsSupported()) {
			Everyplay.StopRecording();
			Common.recordingComplete = true;
#if UNITY_IPHONE || UNITY_ANDROID
			GameObject.Find("bgEveryplayLoading").transform.localScale = Vector3.zero;
#endif
			
			Everyplay.SetMetadata("chapter", Level.currentChapter);
			Everyplay.SetMetadata("level", Level.currentLevel);
			
			if (Common.playLastRecording) {
				Everyplay.PlayLastRecording();
				Common.playLastRecording = false;//Only here cause it's impossible to call a last recording without messing with UIPanels on mobiles (overlapping)
			}
		}
	}
	
	public void resumeAnimation () {
		Helpers.resumeAnimation(animation);
	}
	
	public void playUnharmAnimation () {
		if (!Level.isComplete)
			return;
		LifeCenterContainer.animation.Play();
	}
	
	public void pauseBreak () {//Useful to know when time is too bad or too good.
		Debug.Break();
	}
}
