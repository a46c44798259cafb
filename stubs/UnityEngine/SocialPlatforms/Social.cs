// Stand-in for the Unity engine's UnityEngine.Social: hands each call on to Social.Active; with no platform set, reports fail and nothing loads.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Social
	{
		/// <summary>
		/// Unity supplies a default platform when none is set; here Active starts null until code
		/// assigns one.
		/// </summary>
		public static ISocialPlatform Active { get; set; }

		public static ILocalUser localUser
		{
			get { return Active != null ? Active.localUser : null; }
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (Active != null)
				Active.ReportProgress(achievementID, progress, callback);
			else if (callback != null)
				callback(false);
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			if (Active != null)
				Active.ReportScore(score, board, callback);
			else if (callback != null)
				callback(false);
		}

		public static void LoadAchievements(Action<IAchievement[]> callback)
		{
			if (Active != null)
				Active.LoadAchievements(callback);
			else if (callback != null)
				callback(new IAchievement[0]);
		}

		public static void ShowAchievementsUI()
		{
			if (Active != null)
				Active.ShowAchievementsUI();
		}

		public static void ShowLeaderboardUI()
		{
			if (Active != null)
				Active.ShowLeaderboardUI();
		}
	}
}
