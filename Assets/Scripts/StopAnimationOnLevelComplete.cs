using UnityEngine;

/// <summary>
/// Slows the named animation linearly to a stop over maxTimeAlive seconds once the level is
/// complete; setInMotion undoes it on reset.
/// </summary>
public class StopAnimationOnLevelComplete : MonoBehaviour {
	public string animationName;
	//useful to make stuff moving a more spread out time
    private float currentTimeAlive = 0f;
	//until what time alive should it retain the animation
	public float maxTimeAlive;
	private bool runOnce = true; 
	
	// Use this for initialization
	void Start () {
		Level.levelInstance.addObjectStopAnimationOnLevelComplete(this);
	}
	
	// Update is called once per frame
	void Update () {
		if (Level.isComplete && runOnce){
			currentTimeAlive += Time.deltaTime;
			updateAnimationSpeed();
			if(currentTimeAlive > maxTimeAlive){
				runOnce = false; currentTimeAlive = 0f;
				gameObject.animation[animationName].speed = 0;
			}
		}
	}
	
	private void updateAnimationSpeed(){
		// Falls from 1 to 0, e.g. 0.5 s into maxTimeAlive 2 gives speed 0.75.
		float speed = 1f - (currentTimeAlive/maxTimeAlive);
		gameObject.animation[animationName].speed = speed;
	}
	
	public void setInMotion(){
		gameObject.animation[animationName].speed = 1f;
		runOnce = true;
	}
}
