using UnityEngine;

public class TimeTrial : MonoBehaviour {

	private System.DateTime oldDate;
	public int yearOfExpiration = 2014, monthOfExpiration = 8, dayOfExpiration = 1;	//espiration date
	public int yearOfTrial = 2014, monthOfTrial = 6, dayOfTrial = 18;	//start date of the trial

	/// <summary>
	/// Quits when the current date falls outside the window from the trial date to the expiry date;
	/// the check runs only once, at start.
	/// </summary>
	void Start()
	{		
		if (System.DateTime.Now > new System.DateTime (yearOfExpiration, monthOfExpiration, dayOfExpiration) || System.DateTime.Now < new System.DateTime(yearOfTrial, monthOfTrial, dayOfTrial))	//if our app has expired
		{
			Debug.Log("Expired");	//exit game
			Application.Quit();
		}
	}
	
}
