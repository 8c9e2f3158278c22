/*
 * Copies the goal label from the Timer object into this UILabel once at Start, showing periods as
 * apostrophes.
 */
using System;
using UnityEngine;

public class TimeGoalLabel : MonoBehaviour{
	static readonly string labelGoal = "Timer";
	
	void Start(){
		Timer t = GameObject.Find(TimeGoalLabel.labelGoal).GetComponent<Timer>();
		GetComponent<UILabel>().text = t.currentTimeGoalLabel().Replace('.','\'');	
	}
}
