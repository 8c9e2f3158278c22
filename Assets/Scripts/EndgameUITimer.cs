/*
 * Drives the end-of-level timer display on top of Timer. resetGUI restores the running label
 * color, full glow and fill, and restarts the center animation from its first frame.
 * timeOverAction switches the label to the time-over color, fades fill and glow down, and lets the
 * center animation run at normal speed. resetTime also zeroes currentTime and clears the flag
 * marking the time-over action as done.
 */
using UnityEngine;

public class EndgameUITimer : Timer
{
	public static bool isTimeOver = false;
	
	public int achievedSeconds;
	public int achievedFraction;
	public Color timeRunning;
	public Color timeOver;
	public UIWidgetTintFade circleGlow;
	public UISpriteRadialFill circleFill;
	public GameObject timeCenterContainer;

	protected override void Awake(){
		resetGUI();
	}
	
	protected override void Update(){
		if(isCounting){
		}
	}
	
	protected override void timeOverAction(){
		GetComponent<UILabel>().color = timeOver;
		circleFill.startFadeToMinFill();
		circleGlow.startFadeToMinAlpha();
		foreach(AnimationState state in timeCenterContainer.animation){
			state.speed = 1;
		}		
	}
	
	protected void endUnderTimeAction(){
		circleGlow.startFadeToMinAlpha();
		foreach(AnimationState state in timeCenterContainer.animation){
			state.speed = 1;
		}		
	}
	
	protected override void resetGUI(){
		GetComponent<UILabel>().color = timeRunning;
		circleGlow.startFadeToMaxAlpha();
		circleFill.startFadeToMaxFill();
		timeCenterContainer.animation.Play();
		// Sampling the clip at time 0 puts the container in the pose of the clip's first frame.
		timeCenterContainer.SampleAnimation(timeCenterContainer.animation.clip, 0);
	}
	
	void OnGUI(){
	}
	
	public override void resetTime(){
		resetGUI();
		currentTime = 0;
		isTimeOverActionExecuted = false;
	}
	
}
