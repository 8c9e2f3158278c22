// Stand-in for the engine's social API (UnityEngine.SocialPlatforms and its GameCenter platform).
// The local platform is a plain sign-in stand-in: it signs the local player in, and keeps and logs
// the achievements and scores reported to it.
using System;
using System.Collections.Generic;

namespace UnityEngine.SocialPlatforms
{
	public enum TimeScope { Today, Week, AllTime }

	public interface ILocalUser
	{
		string id { get; }
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void ReportScore(long score, string board, Action<bool> callback);
		void ShowAchievementsUI();
		void ShowLeaderboardUI();
	}

	public class LocalUser : ILocalUser
	{
		public string id { get { return "local"; } }
		public bool authenticated { get; private set; }
		public void Authenticate(Action<bool> callback) { authenticated = true; callback(true); }
	}

	public class Local : ISocialPlatform
	{
		readonly LocalUser user = new LocalUser();
		public readonly Dictionary<string, double> achievements = new Dictionary<string, double>();
		public readonly Dictionary<string, long> scores = new Dictionary<string, long>();
		public ILocalUser localUser { get { return user; } }

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			bool ok = user.authenticated && achievementID != null;
			if (ok) { achievements[achievementID] = progress; Debug.Log("Achievement " + achievementID + " " + progress); }
			callback(ok);
		}
		public void ReportScore(long score, string board, Action<bool> callback)
		{
			bool ok = user.authenticated && board != null;
			if (ok) { scores[board] = score; Debug.Log("Score " + score + " on " + board); }
			callback(ok);
		}
		public virtual void ShowAchievementsUI() { Debug.Log("Achievements UI"); }
		public virtual void ShowLeaderboardUI() { Debug.Log("Leaderboards UI"); }
	}

	public static class Social
	{
		public static ISocialPlatform Active = new Local();
		public static ILocalUser localUser { get { return Active.localUser; } }
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { Active.ReportProgress(achievementID, progress, callback); }
		public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }
		public static void ShowAchievementsUI() { Active.ShowAchievementsUI(); }
		public static void ShowLeaderboardUI() { Active.ShowLeaderboardUI(); }
		internal static void Reset() { Active = new Local(); }
	}
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
	public class GameCenterPlatform : Local
	{
		/// <summary>
		/// The value is ignored here, whereas in Unity it chooses whether Game Center shows its own
		/// banner when an achievement completes.
		/// </summary>
		public static void ShowDefaultAchievementCompletionBanner(bool value) { }
		/// <summary>
		/// Clears only the achievements kept by Social.Active when that is a Local, and reports
		/// false otherwise, where Unity resets them on Game Center.
		/// </summary>
		public static void ResetAllAchievements(Action<bool> callback)
		{
			Local local = Social.Active as Local;
			if (local != null) local.achievements.Clear();
			callback(local != null);
		}
		public static void ShowLeaderboardUI(string leaderboardID, TimeScope timeScope) { Debug.Log("Leaderboard UI " + leaderboardID + " " + timeScope); }
	}
}
