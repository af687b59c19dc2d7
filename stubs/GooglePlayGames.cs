// Stand-in for the Google Play Games plugin (sign-in, achievements, leaderboard, cloud save), only
// what DRARIRAGoogle calls. There is no server: a local player signs in at once (unless failSignIn
// is set), and every report, score and saved slot is kept in memory in public static fields, so a
// test can read them. Calls made while signed out answer false and keep nothing.
using System;
using System.Collections.Generic;

namespace GooglePlayGames
{
	public static class PlayGamesPlatform
	{
		/// <summary>Set by a test to make the next sign-ins fail.</summary>
		public static bool failSignIn = false;

		public static bool IsAuthenticated { get; private set; }

		/// <summary>Achievement id to the steps last reported for it.</summary>
		public static readonly Dictionary<string, int> achievementSteps = new Dictionary<string, int>();
		/// <summary>Leaderboard id to the score last reported to it.</summary>
		public static readonly Dictionary<string, long> scores = new Dictionary<string, long>();
		/// <summary>Cloud slot to the data last saved in it.</summary>
		public static readonly Dictionary<int, string> cloudData = new Dictionary<int, string>();

		public static int achievementsUIShownCount = 0;
		/// <summary>Id of the last leaderboard shown, null if none was.</summary>
		public static string leaderboardUIShown = null;

		public static void Authenticate(Action<bool> callback)
		{
			IsAuthenticated = !failSignIn;
			if (callback != null) callback(IsAuthenticated);
		}

		public static void SignOut()
		{
			IsAuthenticated = false;
		}

		public static void ReportProgress(string achievementId, int steps, Action<bool> callback)
		{
			if (IsAuthenticated) achievementSteps[achievementId] = steps;
			if (callback != null) callback(IsAuthenticated);
		}

		public static void ReportScore(long score, string leaderboardId, Action<bool> callback)
		{
			if (IsAuthenticated) scores[leaderboardId] = score;
			if (callback != null) callback(IsAuthenticated);
		}

		public static void ShowAchievementsUI()
		{
			if (IsAuthenticated) achievementsUIShownCount++;
		}

		public static void ShowLeaderboardUI(string leaderboardId)
		{
			if (IsAuthenticated) leaderboardUIShown = leaderboardId;
		}

		public static void SaveToCloud(int slot, string data, Action<bool> callback)
		{
			if (IsAuthenticated) cloudData[slot] = data;
			if (callback != null) callback(IsAuthenticated);
		}
	}
}
