/*
 * Sends IGamingNetwork calls to Unity's Social API on the Game Center platform. authenticate
 * starts sign-in only while Common.isOnline is false, and AuthenticationProcess sets that flag
 * from the result. Score and leaderboard calls pass chapter ids through translateId.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms.GameCenter;
using UnityEngine.SocialPlatforms;
using System;

public class GamecenterAchievements : IGamingNetwork
{
	public void authenticate()
	{
		// Authenticate local player to record identifier
		if(!Common.isOnline)
			Social.localUser.Authenticate(AuthenticationProcess);
		
		// The completion banner setting is applied on every call, whether or not sign-in was
		// started.
		GameCenterPlatform.ShowDefaultAchievementCompletionBanner(true);
	}
	
	// Reset all achievments
	private void resetAchievements()
	{
		GameCenterPlatform.ResetAllAchievements(resetResult =>
		                                        {
			Debug.Log(resetResult ? "Reset done." : "Reset failed.");
		});
	}
	
	private void AuthenticationProcess(bool authenticated)
	{
		if (authenticated)
		{
			Debug.Log("Game Center userName: " + Social.localUser.id);
			Common.isOnline = true;
		}
		else
		{
			Debug.Log("Failed authenticating");
			Common.isOnline = false;
		}
	}
	
	/// <summary>
	/// Adds the "spectrum." prefix and, for the three dashed chapter ids only, swaps the dash for
	/// an underscore: "ch-02" gives "spectrum.ch_02", while "ch02" gives "spectrum.ch02".
	/// </summary>
	public static string translateId(string id)
	{
		string periodFormat;
		switch(id)
		{
		case "ch-01":
		case "ch-02":
		case "ch-03":
			periodFormat = id.Replace("-","_");
			break;
		default:
			periodFormat = id;
			break;
		}
		id = "spectrum."+periodFormat;
		return id;
	}
	
	public void unlockAchievement(string id)
	{
		// A progress of 100 reports the achievement as fully complete; the id is sent as given,
		// without translateId.
		Social.ReportProgress(id, 100, result =>
		                      {
			if (result)
				Debug.Log("Successfully reported achievement progress");
			else
				Debug.Log("Failed to report achievement");
		});
	}
	
	public void submitScore(string score,string displayScore, string leaderboardId)
	{
		// long.Parse throws on a score that is not a whole number.
		Social.ReportScore(long.Parse(score),translateId(leaderboardId),
		                   result =>
		                   {
			if (result)
				Debug.Log("Successfully reported score");
			else
				Debug.Log("Failed to report score");
		});
	}
	
	public void showLeaderboards()
	{
		GameCenterPlatform.ShowLeaderboardUI(translateId(Level.currentChapter),TimeScope.Today);
	}
	
	public void showAchievements()
	{
		Social.ShowAchievementsUI();
	}
}
