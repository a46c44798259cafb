/*
 * Runs the league countdown that an outside caller advances through OnUpdate. The timer starts at
 * 0, so nothing happens until Seconds is set. Near the end, LoadOppData fetches the next opponent
 * from the server, or offline builds a local one from stage enemy units. The server reply reaches
 * PVPOpponent_LoadPass, which fills GameMain's opponent fields and party2PVP. Along the way the
 * notice bar and PVPTimerLeftEvent are told at fixed marks, and PVPTimeUpEvent fires at zero.
 */
using UnityEngine;
using System.Collections.Generic;


public class PVPManager : MonoBehaviour
{
	/// <summary>
	/// PVPTimeUpEvent fires once at expiry. PVPLoadDataEvent shares this type, but ClearCallbacks
	/// leaves it set.
	/// </summary>
	public delegate void Callback_PVPTimerEvent();
	[System.NonSerialized]
	public Callback_PVPTimerEvent PVPTimeUpEvent;
    [System.NonSerialized]
    public Callback_PVPTimerEvent PVPLoadDataEvent;


	
	/// <summary>
	/// Receives the mark in seconds, 120 or 60, when the countdown first drops under it.
	/// </summary>
	public delegate void Callback_PVPTimerLeftEvent(float seconds);
	[System.NonSerialized]
	public Callback_PVPTimerLeftEvent PVPTimerLeftEvent;

    /// <summary>
    /// Remaining countdown; it starts at 0, and at 0 no branch below advances it.
    /// </summary>
    private float _seconds;
	GameObject m_ChallengeMode;
	
	/// <summary>
	/// Limits LoadOppData to one call per pass below the load threshold, and is cleared while the
	/// timer is above it.
	/// </summary>
	bool bLoadEventSent;

	/// <summary>
	/// One-shot flags for the 2-minute, 1-minute and 10-second notices. They are never cleared in
	/// this class, so each notice fires at most once until reset from outside.
	/// </summary>
	public bool bevent_2min;
	public bool bevent_1min;
	public bool bevent_10sec;


	public void Awake()
	{
		// Subscribes to opponent replies and keeps the manager alive across scene loads.
		MDNetwork.Instance.PVPOpponent_LoadPass += PVPOpponent_LoadPass;
		DontDestroyOnLoad(this.gameObject);
	}
	
	public void Init() 
	{ 
		ClearCallbacks();

		// The sub UI object must exist here, since the lookup result is dereferenced directly.
		m_ChallengeMode = GameObject.Find("04 - SubUI").transform.FindChild("55 - ChallengeMode").gameObject;
	}
	
	void OnDestroy()
	{		
	}
	
	public void ClearCallbacks()
	{
		this.PVPTimeUpEvent = null;
		this.PVPTimerLeftEvent = null;
	}
	
	public void OnUpdate(float deltaTime) {
		// In the last ten seconds, and at 0, updates wait for the main scene.
		if(_seconds <= 10) {
			if(SceneChangeManager.instance == null || SceneChangeManager.instance.CurrentSceneID != ESceneID.MAIN) {
				return;
			}
		}
		
		// Once today's league is complete the timer is frozen entirely.
		if(PlayerData.instance.completetodayPVP) {
			return;
		}

		if(_seconds > 0)
        {
			if(PlayerData.instance.LeagueTutorialDone) {
				// A stopped league holds the countdown where it is.
				if(PlayerData.instance.isSTOPLeague) {
					return;
				}
				_seconds -= deltaTime;
	            // Crossing zero clamps to 0, puts the notice bar in its ready state when in the
	            // main scene, and calls PVPTimeUpEvent directly, so a handler must be attached.
	            if(_seconds < 0) {
					_seconds = 0;
					if(SceneChangeManager.instance != null) {
						if(SceneChangeManager.instance.CurrentSceneID == ESceneID.MAIN) {
							LeagueNoticeBar.instance.SetAlready();
						}
					}
					PVPTimeUpEvent();
				}
				if(GameMain.instance.bShortLeagueTimer == false) {
					// Normal mode loads the opponent once at 50 seconds left.
					if(_seconds > 50) {
						bLoadEventSent = false;
					}
					if(_seconds <= 50 && bLoadEventSent == false) {
						bLoadEventSent = true;
						LoadOppData();
					}
					
					// The else-if chain raises at most one notice per frame, in order. Example: a
					// jump from 130 to 55 fires the 120 notice this frame and the 60 notice on the
					// next. The 10-second case only updates the notice bar.
					if(_seconds < 120 && bevent_2min == false) {
						bevent_2min = true;
						PVPTimerLeftEvent(120);
					} else if(_seconds < 60 && bevent_1min == false) {
						bevent_1min = true;
						PVPTimerLeftEvent(60);
					} else if(_seconds < 11 && bevent_10sec == false) {
						bevent_10sec = true;
						if(SceneChangeManager.instance != null) {
							if(SceneChangeManager.instance.CurrentSceneID == ESceneID.MAIN) {
								LeagueNoticeBar.instance.SetFewSec();
							}
						}
					}
				} 
				else {
					// Short-timer mode loads once at 9 seconds left and shows the few-seconds
					// notice if the bar exists.
					if(_seconds > 9) {
						bLoadEventSent = false;
					}

					if(_seconds <= 9 && bLoadEventSent == false) {
						bLoadEventSent = true;
						LoadOppData();
                        if(LeagueNoticeBar.instance != null) {
							LeagueNoticeBar.instance.SetFewSec();
						}
					}
				}
			}
		}
	}
	
	public float Seconds {
		get {
			return _seconds;
		}
		set {
			_seconds = value;
		}
	}
	
	/// <summary>
	/// Clears the done flag. Network mode requests the opponent named in NextPVPoppName and only
	/// logs when that name is empty; the reply lands in PVPOpponent_LoadPass. Offline, GameMain is
	/// filled with a placeholder opponent at once.
	/// </summary>
	void LoadOppData()
	{
		GameMain.instance.bPvPOPPLaadDone = false;
		
		if(GameMain.instance.bNetworkPlayerData == true) {
            if (string.IsNullOrEmpty(PlayerData.instance.NextPVPoppName)) {
                Debug.Log("Error!! NextPVPoppName is Empty!!");
			}
			else {
				MDNetwork.Instance.WebRequestGetPVPOpponent(PlayerData.instance.NextPVPoppName);
			}
		}
		else {
			GameMain.instance.oppName = "Local PvP";
			GameMain.instance.oppRanking = 1000;
			GameMain.instance.oppElo = 1000f;
			GameMain.instance.oppPartyName = "Local PvP Party Name";
			GameMain.instance.oppPartyTalk = "Local PvP Party Talk";
            GameMain.instance.oppPartyGuardianID = GuardianID.misswhite;
            GameMain.instance.oppPartyGuardian_Lev = 1;
            // 상대의 스테이지능력치는 local에서 결정한다.
            StageID myStageID = StageID.Act1_1;
            // The stage cap is three past currentStageidx, or Act2_12 once currentStageidx + 2
            // exceeds 24. Example: index 5 gives a cap of 8, and since Random.Range excludes its
            // upper bound, the enemy stage is drawn from 1 to 7.
            if (PlayerData.instance.currentStageidx + 2 > 24) {
                myStageID = StageID.Act2_12;
			}
            else {
                myStageID = (StageID)(PlayerData.instance.currentStageidx + 3);
            }
            StageID enemyID = (StageID)(UnityEngine.Random.Range(1, (int)myStageID));
			GameMain.instance.party2PVP = new List<CharactorUI>(PlayerData.instance.stageDB.GetStageenemyUnits(enemyID));
			GameMain.instance.bWaitingForServerData = false;
			GameMain.instance.IsReadyLoadData = true;
            // The guardian id and level set above are replaced here by random picks: id 0 to 6 and
            // level 1 to 6.
            GameMain.instance.oppPartyGuardianID = (GuardianID)UnityEngine.Random.Range(0, 7);
            GameMain.instance.oppPartyGuardian_Lev = UnityEngine.Random.Range(1, 7);
		}
	}
	
	void PVPOpponent_LoadPass(string oppName, string oppPartyName, string oppPartyTalk, List<int> readyslotWholeidx, List<int> readyslot, List<int> readyslotlev,
										List<string> readyslotname, List<int> readyslotRarity, List<float> readyslotVITAL, List<float> readyslotATK, List<float> readyslotDEF,
										List<float> readyslotHP_ADD, List<float> readyslotATK_ADD, List<float> readyslotDEF_ADD, int guardianID, float GuardianEXP, List<LeagueItem> oppLeagueItems)
	{
        // An empty name leaves GameMain untouched, so bPvPOPPLaadDone stays false.
        if (string.IsNullOrEmpty(oppName) == true) {
		}
		else {
			List<CharactorUI> readyCharactorList = new List<CharactorUI>();
			
			GameMain.instance.oppName = oppName;
			// Rank and elo come from the first Local_PVPList entry with this name; with no match
			// they keep their previous values.
			for(int i=0; i<PlayerData.instance.Local_PVPList.Count; i++) {
                if (PlayerData.instance.Local_PVPList[i].oppName == GameMain.instance.oppName) {
					GameMain.instance.oppRanking = PlayerData.instance.Local_PVPList[i].oppRank;
					GameMain.instance.oppElo = PlayerData.instance.Local_PVPList[i].oppElo;
					break;
				}
			}
			
			GameMain.instance.oppPartyName = oppPartyName;
			GameMain.instance.oppPartyTalk = oppPartyTalk;
            GameMain.instance.oppPartyGuardianID = (GuardianID)guardianID;
            GameMain.instance.oppPartyGuardian_Lev = GuardianUI.CalcLevel ((int)GuardianEXP);
			
            // Each enemy character is rebuilt from parallel lists sharing one index, with fixed
            // personality traits, and lev is recomputed from the exp of the level below.
            for (int index = 0; index < readyslotWholeidx.Count; index++) {
				CharactorUI charactor = new CharactorUI(readyslotWholeidx[index], (EUnitID)readyslot[index], (Rarity)readyslotRarity[index], readyslotlev[index], 0, true, 0);
				charactor.Set_Name(CharactorUI.DeFind_Name(readyslotname[index], CharactorUI.Find_Gender((EUnitID)readyslot[index])));
				
				charactor.Set_Stat(readyslotVITAL[index]
									, readyslotATK[index]
									, readyslotDEF[index]
									, Diligence.Easygoing
									, Intelligence.Dull
									, Physical.Active
									, Courage.Brave);
				
				charactor.Set_ADDStat(readyslotHP_ADD[index], readyslotATK_ADD[index], readyslotDEF_ADD[index], 1);
				
				charactor.Set_Skill();	
				
				charactor.exp = CharactorUI.CalcMaxEXP(readyslotlev[index] - 1);
				charactor.lev = CharactorUI.CalcLevel ((int)(charactor.exp));
				readyCharactorList.Add(charactor);		
			}
			GameMain.instance.party2PVP = readyCharactorList;
			
			// Each character gets a league enemy inventory loaded by opponent name and WholeIdx.
			foreach (CharactorUI ch in readyCharactorList) {
				ch.heroinven = new Inventory();
				ch.heroinven.InitLeagueEnemyItem();
				ch.heroinven.Load_PvpUserItemList(oppName, ch.WholeIdx);
			}
			
			// Copies the league item list, then raises the flags that mark the opponent as ready.
			GameMain.instance.oppLeagueItems = new List<LeagueItem>(oppLeagueItems);
			
			GameMain.instance.bWaitingForServerData = false;
			GameMain.instance.IsReadyLoadData = true;
			GameMain.instance.bPvPOPPLaadDone = true;
		}
	}
}
