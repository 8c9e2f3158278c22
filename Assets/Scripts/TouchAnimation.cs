/*
 * Each frame, picks this UISprite's image (neutral, left or right device) from two flags. The
 * enable methods set one flag and clear the other. If both were 1, the right image wins because it
 * is checked last.
 */
using UnityEngine;

public class TouchAnimation : MonoBehaviour {
	public int pressLeft;
	public int pressRight;
	
	// Update is called once per frame
	void Update () {
		if(pressLeft == 0 && pressRight == 0){
			gameObject.GetComponent<UISprite>().spriteName = "hud_tut_device";
		}
		
		if(pressLeft == 1){
			gameObject.GetComponent<UISprite>().spriteName = "hud_tut_deviceL";
		}
		if(pressRight == 1){
			gameObject.GetComponent<UISprite>().spriteName = "hud_tut_deviceR";
		}
	}
	
	void disblePressLeft(){
		pressLeft = 0;
	}
	void enablePressLeft(){
		pressLeft = 1;
		pressRight = 0;
	}
	
	void disblePressRight(){
		pressRight = 0;
	}
	
	void enablePressRight(){
		pressRight = 1;
		pressLeft = 0;
	}
	
	void disableAll(){
		pressLeft = 0;
		pressRight = 0;
	}
	
}
