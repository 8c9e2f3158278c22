/*
 * Shows the inherited Timer's current time in the label every GUI pass, with periods shown as
 * apostrophes. The Timer's reset and time-over hooks color it with timeRunning or timeOver.
 */
using System;
using UnityEngine;

public class UITimer : Timer
{
	public static bool isTimeOver = false;
	
	public Color timeRunning;
	public Color timeOver;
	
	private UILabel label;
	
	protected override void Awake(){
		label = GetComponent<UILabel>();
		resetGUI();
	}
	
	protected override void timeOverAction(){
		GetComponent<UILabel>().color = timeOver;
	}
	protected override void resetGUI(){
		GetComponent<UILabel>().color = timeRunning;
	}
	
	void OnGUI(){
		label.text = currentTimeLabel().Replace('.','\'');
	}
}
