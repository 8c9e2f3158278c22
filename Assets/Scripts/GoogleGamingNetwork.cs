/*
 * Sends IGamingNetwork calls to Google Play Games through Unity's Social API. authenticate
 * activates PlayGamesPlatform, which makes it Social.Active, and signs in only while
 * Common.isOnline is false. A successful sign-in sets that flag, which gates
 * GamingNetworkHandler's reporting. Chapter and achievement ids are mapped to platform ids by
 * switch tables before each call.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;
using GooglePlayGames;

public class GoogleGamingNetwork : IGamingNetwork
{
	public void authenticate()
	{
		if(!Common.isOnline)
			init(string.Empty,string.Empty);
	}
	
	/// <summary>
	/// Both arguments are ignored and the result is always false; the work done here is activating
	/// the platform and starting sign-in.
	/// </summary>
	public bool init(string clientId, string gameObjectName)
	{
		
		PlayGamesPlatform.DebugLogEnabled = true;
		
		PlayGamesPlatform.Activate();
		
		signIn();
		
		return false;
	}
	
	// sign in user
	public void signIn()
	{
		// A failed sign-in only logs; Common.isOnline is never set back to false here.
		Social.localUser.Authenticate(success => 
		{
			if (!success)
			{
				Debug.Log("There was an error in the authentication process");
			}
			else
			{
				Common.isOnline = true;
			}
		});
	}
	public void showLeaderboards()
	{
		// Any chapter outside the six cases opens the default leaderboard list instead of a single
		// board.
		switch(Level.currentChapter)
		{
		case "ch01":
			showLeaderBoards("LEADERBOARD_UI_ID_CH01");
			break;
		case "ch02":
			showLeaderBoards("LEADERBOARD_UI_ID_CH02");
			break;
		case "ch03":
			showLeaderBoards("LEADERBOARD_UI_ID_CH03");
			break;
		case "ch-01":
			showLeaderBoards("LEADERBOARD_UI_ID_CH-01");
			break;
		case "ch-02":
			showLeaderBoards("LEADERBOARD_UI_ID_CH-02");
			break;
		case "ch-03":
			showLeaderBoards("LEADERBOARD_UI_ID_CH-03");
			break;
		default:
			Social.ShowLeaderboardUI();
			break;
		}
	}
	
	/// <summary>
	/// The cast needs PlayGamesPlatform to be the active social platform, as init makes it;
	/// otherwise it throws InvalidCastException.
	/// </summary>
	public void showLeaderBoards(string leaderBoardId)
	{
		
		((PlayGamesPlatform)Social.Active).ShowLeaderboardUI(leaderBoardId);
	}
	
	public void showAchievements()
	{
		Social.ShowAchievementsUI();
	}
	
	public void submitScore(string score, string displayScore, string leaderboardId)
	{
		Social.ReportScore(long.Parse(score), getScoreRealId(leaderboardId),
		                   result =>
		                   {
			if (result)
				Debug.Log("Successfully reported score");
			else
				Debug.Log("Failed to report score");
		});
		
	}
	
	public void unlockAchievement(string id)
	{
		string achieveRealId = getAchivementRealId(id);
		
		// Ids with no mapping are skipped, so nothing is reported for them.
		if(!string.IsNullOrEmpty(achieveRealId))
		{
			
			Social.ReportProgress(achieveRealId, 100, result =>
			                      {
				if (result)
					Debug.Log("Successfully reported achievement progress");
				else
					Debug.Log("Failed to report achievement");
			});
		}
		
	}
	
	/// <summary>
	/// Maps a chapter id to its score leaderboard id; any other id gives null.
	/// </summary>
	public string getScoreRealId(string id)
	{
		switch(id)
		{
			
		case "ch01":
			return "SCORE_LEADERBOARD_ID_CH01";
		case "ch02":
			return "SCORE_LEADERBOARD_ID_CH02";
		case "ch03":
			return "SCORE_LEADERBOARD_ID_CH03";
		case "ch-01":
			return "SCORE_LEADERBOARD_ID_CH-01";
		case "ch-02":
			return "SCORE_LEADERBOARD_ID_CH-02";
		case "ch-03":
			return "SCORE_LEADERBOARD_ID_CH-03";
		default:
			return null;
		}
	}
	/// <summary>
	/// A trailing "p", the same suffix as Common.achievementPerfectSufix, selects the perfect
	/// variant: "ch02p" gives the CH02 perfect id. Unknown ids give null.
	/// </summary>
	public string getAchivementRealId(string id)
	{
		switch(id)
		{
			
		case "ch01":
			return "ACHIEVEMENT_ID_CH01";
		case "ch01p":
			return "ACHIEVEMENT_ID_CH01_PERFECT";
		case "ch02":
			return "ACHIEVEMENT_ID_CH02";
		case "ch02p":
			return "ACHIEVEMENT_ID_CH02_PERFECT";
		case "ch03":
			return "ACHIEVEMENT_ID_CH03";
		case "ch03p":
			return "ACHIEVEMENT_ID_CH03_PERFECT";
		case "ch-01":
			return "ACHIEVEMENT_ID_CH-01";
		case "ch-01p":
			return "ACHIEVEMENT_ID_CH-01_PERFECT";
		case "ch-02":
			return "ACHIEVEMENT_ID_CH-02";
		case "ch-02p":
			return "ACHIEVEMENT_ID_CH-02_PERFECT";
		case "ch-03":
			return "ACHIEVEMENT_ID_CH-03";
		case "ch-03p":
			return "ACHIEVEMENT_ID_CH-03_PERFECT";
		case "spectrum.ch01.lv01":
			return "ACHIEVEMENT_ID_CH01_LV01";
		default:
			return null;
		}
	}
}
