/*
 * Contract for a gaming service: authenticate, unlock achievements, submit scores, and show
 * leaderboards and achievements.
 */
using UnityEngine;

public interface IGamingNetwork
{
	void unlockAchievement(string id);
	void submitScore(string score, string displayScore, string leaderboardId);
	
	void authenticate();
	
	void showLeaderboards();
	void showAchievements();
}
