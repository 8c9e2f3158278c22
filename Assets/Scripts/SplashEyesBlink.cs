/*
 * Plays the splash_blink animation on the PackedSprite of all three eye objects together.
 */
using UnityEngine;

public class SplashEyesBlink : MonoBehaviour {			
	public GameObject eye1;
	public GameObject eye2;
	public GameObject eye3;
	
	void BlinkSplashEyes() {
		eye1.GetComponent<PackedSprite>().DoAnim("splash_blink");
		eye2.GetComponent<PackedSprite>().DoAnim("splash_blink");
		eye3.GetComponent<PackedSprite>().DoAnim("splash_blink");
	}
}
