// Stand-in for the Google Play Games plug-in: a sign-in platform that, once activated, answers
// for Social (signs the local player in, keeps and logs what is reported).
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : Local
	{
		public static bool DebugLogEnabled;
		public static readonly PlayGamesPlatform Instance = new PlayGamesPlatform();

		public static PlayGamesPlatform Activate()
		{
			Social.Active = Instance;
			return Instance;
		}
		public void ShowLeaderboardUI(string leaderboardId) { Debug.Log("Leaderboard UI " + leaderboardId); }
	}
}
