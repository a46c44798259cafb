// Stand-in for the Nerdiacs Google Play Games plugin (NerdGPG, GPGSocial): signs in with a local id from the setting GPG_LOCAL_ID (default "local-player") and keeps leaderboard scores and achievements in memory.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class NerdGPG : MonoBehaviour
{
	static NerdGPG instance;

	public static NerdGPG Instance()
	{
		if (instance == null)
			instance = new GameObject("NerdGPG").AddComponent<NerdGPG>();
		return instance;
	}

	void Awake()
	{
		if (instance == null)
			instance = this;
	}

	public void signOut()
	{
		GPGSocial.user.authenticated = false;
	}
}

public class GPGSocial : ISocialPlatform
{
	public class LocalUser : ILocalUser
	{
		public string id { get; set; }
		public string userName { get; set; }
		public bool authenticated { get; set; }

		public void Authenticate(Action<bool> callback)
		{
			string localId = Environment.GetEnvironmentVariable("GPG_LOCAL_ID");
			id = string.IsNullOrEmpty(localId) ? "local-player" : localId;
			userName = id;
			authenticated = true;
			if (callback != null)
				callback(true);
		}
	}

	// One signed-in player and one store of results for the whole run, as on the device.
	internal static readonly LocalUser user = new LocalUser();
	public static readonly Dictionary<string, long> Scores = new Dictionary<string, long>();
	public static readonly Dictionary<string, double> Achievements = new Dictionary<string, double>();

	public ILocalUser localUser
	{
		get { return user; }
	}

	// A leaderboard keeps the best score reported to it.
	public void ReportScore(long score, string board, Action<bool> callback)
	{
		if (user.authenticated && (!Scores.ContainsKey(board) || Scores[board] < score))
			Scores[board] = score;
		if (callback != null)
			callback(user.authenticated);
	}

	// An achievement keeps its highest progress; 100 unlocks it.
	public void ReportProgress(string achievementID, double progress, Action<bool> callback)
	{
		if (user.authenticated && (!Achievements.ContainsKey(achievementID) || Achievements[achievementID] < progress))
			Achievements[achievementID] = progress;
		if (callback != null)
			callback(user.authenticated);
	}

	public void LoadAchievements(Action<IAchievement[]> callback)
	{
		List<IAchievement> list = new List<IAchievement>();
		foreach (KeyValuePair<string, double> pair in Achievements)
		{
			GPGAchievement achievement = new GPGAchievement();
			achievement.id = pair.Key;
			achievement.percentCompleted = pair.Value;
			achievement.completed = pair.Value >= 100.0;
			list.Add(achievement);
		}
		if (callback != null)
			callback(list.ToArray());
	}

	public void ShowAchievementsUI()
	{
		foreach (KeyValuePair<string, double> pair in Achievements)
			Debug.Log("Achievement " + pair.Key + ": " + pair.Value + "%");
	}

	public void ShowLeaderboardUI()
	{
		foreach (KeyValuePair<string, long> pair in Scores)
			Debug.Log("Leaderboard " + pair.Key + ": " + user.id + " " + pair.Value);
	}
}
