/*
 * Supplies minimal implementations of Unity's social interfaces that hold values in
 * auto-properties. The leaderboard reports no scores, never loading, and an empty title. The GPG
 * component installs GPGSocial as Social.Active and authenticates. On success it stores the user
 * id in PlayerData, loads achievements and notifies the intro scene. Its other methods forward to
 * Social for progress, scores and the built-in UIs, and its callbacks only log the results.
 */
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public class GPGAchievementDescription : IAchievementDescription
    {
        #region IAchievementDescription implementation

        public string achievedDescription 
        {
            get;set;
        }

        public bool hidden 
        {
            get;set;
        }

        public string id 
        {
            get;set;
        }

        public Texture2D image 
        {
            get;set;
        }

        public int points 
        {
            get;set;
        }

        public string title 
        {
            get;set;
        }

        public string unachievedDescription 
        {
            get;set;
        }
        #endregion
    }

    public class GPGAchievement : IAchievement
    {
        #region IAchievement implementation
        /// <summary>
        /// Only logs a warning and never invokes the callback.
        /// </summary>
        public void ReportProgress (Action<bool> callback)
        {
            Debug.LogWarning("Reporting Progress From IAchievement. This is not implemented in GPG, use Social.ReportProgress");
        }

        public bool completed 
        {
            get;set;
        }

        public bool hidden 
        {
            get;set;
        }

        public string id 
        {
            get;set;
        }

        public DateTime lastReportedDate 
        {
            get;set;
        }

        public double percentCompleted 
        {
            get;set;
        }

        #endregion


    }

    public class GPGLeaderboard : ILeaderboard
    {
        #region ILeaderboard implementation
        public void SetUserFilter (string[] userIDs)
        {
        }

        public string id 
        {
            get;set;
        }

        public bool loading 
        {
            get {
                return false;
            }
        }

        public IScore localUserScore 
        {
            get {
                return null;
            }
        }

        public uint maxRange 
        {
            get {
                return 0;
            }
        }

        public Range range 
        {
            get;set;
        }

        public IScore[] scores 
        {
            get {
                return null;
            }
        }

        public TimeScope timeScope 
        {
            get;set;

        }

        public string title 
        {
            get{
                return "";
            }
        }

        public UserScope userScope 
        {
            get;set;
        }
        #endregion

        #region ILeaderboard implementation


        /// <summary>
        /// Never invokes the callback, so a caller waiting on it gets no answer.
        /// </summary>
        public void LoadScores (System.Action<bool> callback)
        {
        }


        #endregion

    }
}

public class GPG : MonoBehaviour {
	
	/// <summary>
	/// Must run before the other Social calls, because it replaces Social.Active before
	/// authenticating.
	/// </summary>
	public void GoogleLoginStart()
	{
		Social.Active = new GPGSocial();	
		Social.localUser.Authenticate(OnAuthCB);		
	}	
	
	public void SetAchievement(string _achievementCode)
	{
		// A progress of 100 marks the achievement fully unlocked.
		Social.ReportProgress (_achievementCode, 100.0f, OnUnlockAC);
	}
	
	//점수
	public void SetLeaderBoardScore(string _leaderBoardCode,int _score)
	{
		Social.ReportScore(_score,_leaderBoardCode,OnSubmitScore);            
	}
	
	//도전과제표시
	public void ShowArchvment()
	{            
		Social.ShowAchievementsUI();
	}
	
	//순위표시
	public void ShowLeaderBoard()
	{
		
		Social.ShowLeaderboardUI(); 
	}
	
	public void SignOut()
	{
		// Signs out through the plugin directly rather than through Social.
		NerdGPG.Instance().signOut();			
		Debug.Log("sign out");
	}
	
	public void ID()
	{
		Debug.Log("Social.localUser.ID = " + Social.localUser.id);
		Debug.Log("Social.localUser.UserName = " + Social.localUser.userName);
	}
	
	
	#region GoogleCallBack

	public void OnUnlockAC(bool result)
	{
		Debug.Log ("GPGUI: OnUnlockAC " + result);
	}
	
	/// <summary>
	/// A failed login is only logged, and PlayerData is left unchanged.
	/// </summary>
	private void OnAuthCB (bool result)
	{
		Debug.Log ("GPGUI: Got Login Response: " + result);
		if (result) {
			PlayerData.instance.UID = Social.localUser.id;
			Social.LoadAchievements (OnLoadAC);
			// when user login successes 

			if( GameObject.Find("Intro Root") )
			{
				GameObject.Find("Intro Root").transform.FindChild("fadein").GetComponent<IntroEvent>().ProcessCheckLogin();
			}
		}
	}

	public void OnLoadAC (IAchievement[] achievements)
	{
		Debug.Log ("GPGUI: Loaded Achievements: " + achievements.Length);
	}
	
	public void OnLoadACDesc (IAchievementDescription[] acDesc)
	{
		Debug.Log ("GPGUI: Loaded Achievement Description: " + acDesc.Length);
	}
	
	public void OnSubmitScore(bool result)
	{
		Debug.Log ("GPGUI: OnSubmitScore: " + result);
	}

	#endregion
}
