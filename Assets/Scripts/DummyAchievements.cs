/*
 * Implements IGamingNetwork with debug log output only. Unlock and score messages append
 * Level.currentLevel, and the submitted score values are not logged.
 */
using UnityEngine;

public class DummyAchievements : IGamingNetwork
{
	public void unlockAchievement(string id)
	{
		Debug.Log("Dummy unlock "+id+Level.currentLevel);
	}
	
	public void submitScore(string score,string displayScore, string leaderboardId)
	{
		Debug.Log("Dummy Submit score "+Level.currentLevel);
	}
	
	public void authenticate()
	{
		Debug.Log("Authenticated");
	}
	public void showLeaderboards()
	{
		Debug.Log("Show leaderboards");
	}
	
	public void showAchievements()
	{
		Debug.Log("Show achievements");
	}
}
