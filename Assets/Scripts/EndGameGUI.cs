/*
 * Static helpers that drive the end-of-level screen, finding each object by name, so every named
 * object must exist and be active when called. initGUI first hides the achievement sprites through
 * resetGUI. It then copies the timer label's text, starts the time container's animation and sets
 * the shared pause flag. The overlay is shown and hidden by scaling, not by disabling it.
 */
using UnityEngine;

public class EndGameGUI : MonoBehaviour {
	
	public static void initGUI () {
		resetGUI();
		GameObject.Find("LabelObtainedTime").GetComponent<UILabel>().text = GameObject.Find("Timer").GetComponent<UILabel>().text;
		GameObject.Find("TimeCenterContainer").animation.Play();
		Common.isPaused = true;
	}
	
	public static void resetGUI () {
		GameObject.Find("InnerCircleTime").GetComponent<UISprite>().enabled = false;
		GameObject.Find("InnerCircleOrbs").GetComponent<UISprite>().enabled = false;
		GameObject.Find("InnerCircleLife").GetComponent<UISprite>().enabled = false;
		GameObject.Find("InnerCircleOrbs0.5").GetComponent<UISprite>().enabled = false;
		GameObject.Find("InnerCircleLife0.5").GetComponent<UISprite>().enabled = false;
		GameObject.Find("LifeUnharmBar").GetComponent<UISprite>().enabled = false;
		GameObject.Find("LifeUnharmSmallBar").GetComponent<UISprite>().enabled = false;
		// The small life bar's wrapper color is copied from the LifeBonus sprite's tint.
		GameObject.Find("LifeUnharmSmallBar").GetComponent<UIWidgetColorWrapper>().color = GameObject.Find("LifeBonus").GetComponent<UISprite>().color;
		GameObject.Find("OuterCircle").GetComponent<UISprite>().enabled = false;
		GameObject.Find("PerfectTrophy").GetComponent<UISprite>().enabled = false;
	}
	
	public static void scaleUpEndgameOverlay () {
		GameObject.Find("EndGameOverlay").transform.localScale = new Vector3(500, 500, 500);
	}
	
	public static void scaleDownEndgameOverlay () {
		// Vector2.zero converts implicitly to a zero Vector3.
		GameObject.Find("EndGameOverlay").transform.localScale = Vector2.zero;
	}
}
