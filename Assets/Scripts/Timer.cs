using System.Globalization;
using UnityEngine;

/// <summary>
/// Counts the play time on the "Timer" object while isCounting, and runs timeOverAction once when
/// the time passes timeGoal.
/// </summary>
public abstract class Timer : MonoBehaviour
{
	public float timeGoal;
	public float currentTime;
	public bool isCounting;
	public bool isTimeOverActionExecuted;

	protected virtual void Awake(){
	}

	protected virtual void Update(){
		if(isCounting){
			currentTime += Time.deltaTime;
			if(!isTimeOverActionExecuted && isReallyOverGoalTime()){
				isTimeOverActionExecuted = true;
				timeOverAction();
			}
		}
	}

	public void startTimer(){
		isCounting = true;
	}

	public void pauseTimer(){
		isCounting = false;
	}

	public virtual void resetTime(){
		currentTime = 0;
		isTimeOverActionExecuted = false;
		resetGUI();
	}

	public bool isReallyOverGoalTime(){
		return currentTime > timeGoal;
	}

	/// <summary>
	/// The time as "00.00", e.g. 7.5 gives "07.50".
	/// </summary>
	public string currentTimeLabel(){
		return string.Format(CultureInfo.InvariantCulture, "{0:00.00}", currentTime);
	}

	public string currentTimeGoalLabel(){
		return string.Format(CultureInfo.InvariantCulture, "{0:00.00}", timeGoal);
	}

	protected virtual void timeOverAction(){
	}

	protected virtual void resetGUI(){
	}
}
