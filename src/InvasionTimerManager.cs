/*
 * Runs a three-minute invasion countdown and a per-minute HP drain on active invasion stages, both
 * advanced by an outside caller through OnUpdate. Before the countdown reaches zero, LoadOppData
 * asks the server for a random opponent from the local invasion list. The reply comes back through
 * InvasionOpponent_LoadPass, which rebuilds that opponent's party into GameMain. On reaching zero,
 * InvasionTimerEvent fires. The countdown stays at 0 until a caller sets Seconds again, and
 * Initalize must have run for the challenge-mode pause to apply.
 */
using UnityEngine;
using System.Collections.Generic;

public class InvasionTimerManager : MonoBehaviour
{
	/// <summary>
	/// Parameterless callback type shared by the expiry event and the load-data event;
	/// ClearCallbacks sets both to null.
	/// </summary>
	public delegate void Callback_InvasionTimerEvent();
	[System.NonSerialized]
	public Callback_InvasionTimerEvent InvasionTimerEvent;
	[System.NonSerialized]
	public Callback_InvasionTimerEvent InvasionLoadDataEvent;
	
	/// <summary>
	/// Set once the opponent request has been made during the current pass below the load
	/// threshold, and cleared whenever the timer is back above it, so LoadOppData runs once per
	/// pass.
	/// </summary>
	bool m_bLoadEventSent;
	/// <summary>
	/// Challenge mode panel cached by Initalize; while it is active the whole update, stage
	/// draining included, is skipped.
	/// </summary>
	GameObject m_ChallengeMode;

    /// <summary>
    /// Remaining countdown in seconds, starting at 180 and clamped to 0 on expiry.
    /// </summary>
    private float m_fSeconds = 3 * 60;

	public void Awake()
	{
        m_fSeconds = 3 * 60;
		// Opponent replies from the server arrive through this handler. Kept across scene loads,
		// so the subscription and countdown survive scene changes.
		MDNetwork.Instance.InvasionOpponent_LoadPass += InvasionOpponent_LoadPass;
		DontDestroyOnLoad(this.gameObject);
    }
	
	void OnDestroy()
	{
    }

	/// <summary>
	/// The sub UI object must exist when this is called, since the lookup result is dereferenced
	/// straight away.
	/// </summary>
	public void Initalize() {
		ClearCallbacks();
		m_ChallengeMode = GameObject.Find("04 - SubUI").transform.FindChild("55 - ChallengeMode").gameObject;
    }

	public void ClearCallbacks() {
		InvasionTimerEvent = null;
		InvasionLoadDataEvent = null;
    }

	public void OnUpdate(float deltaTime) {
		// In the last ten seconds, and after expiry at 0, all of the update, stage HP draining
		// too, pauses unless the main scene is current.
		if(m_fSeconds <= 10) {
			if(SceneChangeManager.instance == null || SceneChangeManager.instance.CurrentSceneID != ESceneID.MAIN) {
				return;
			}
		}

		if(m_ChallengeMode != null && m_ChallengeMode.activeSelf) {
			return;
		}

		if(m_fSeconds > 0) {
			// The countdown only advances once the first dungeon tutorial is done.
			if(PlayerData.instance.Act1DungeonTutorialDone) {
				m_fSeconds -= deltaTime;
				// Example: at 0.01 with a delta of 0.02 the value would reach -0.01, so it is
				// clamped to 0 and the event fires this frame. At 0 the outer check stops further
				// ticks. The event is invoked directly, so a handler has to be attached before
				// expiry.
				if(m_fSeconds < 0) {
					m_fSeconds = 0;
					InvasionTimerEvent();
				}

				// Normal mode requests opponent data at 90 seconds left and short-timer mode at 9
				// seconds. Each branch clears the sent flag while above its threshold, so raising
				// Seconds rearms the request.
				if(GameMain.instance.bShortInvasionTimer == false) {
                    if(m_fSeconds > 1.5f * 60) {
						m_bLoadEventSent = false;
					}
					if(m_fSeconds <= 1.5f * 60 && m_bLoadEventSent == false) {
                        m_bLoadEventSent = true;
						LoadOppData();
					}
				} else {
					if(m_fSeconds > 9) {
						m_bLoadEventSent = false;
					}
					if(m_fSeconds <= 9 && m_bLoadEventSent == false) {
						m_bLoadEventSent = true;
						LoadOppData();
					}
				}
			}
		}
		
		// Each invasion stage with HP left accumulates frame time, and every full minute costs it
		// one HP.
		for(int i=0; i<PlayerData.instance.InvasionStage_List.Count; i++) {
			if(PlayerData.instance.StageCurrentHP[(int)PlayerData.instance.InvasionStage_List[i].stageID] > 0) {
				PlayerData.instance.InvasionStage_List[i].Deltaseconds += deltaTime;
                // 1분 단위이다.
                if (PlayerData.instance.InvasionStage_List[i].Deltaseconds > 60) {
                    PlayerData.instance.StageCurrentHP[(int)PlayerData.instance.InvasionStage_List[i].stageID] -= 1;
					// The accumulator restarts at 0 instead of carrying the excess, so 60.5
					// seconds counts as one minute and the extra half second is dropped.
					PlayerData.instance.InvasionStage_List[i].Deltaseconds = 0;
                    PlayerData.instance.InvasionStage_List[i].Seconds -= 60;

					// The id is copied first because RemoveAt below takes the entry out of the
					// list.
					StageID id = PlayerData.instance.InvasionStage_List[i].stageID;
					// HP at zero ends the invasion. The entry is removed, the notice flag cleared,
					// and stage state saved locally and, in network mode, to the server; then the
					// stage UI is rebuilt.
					if(PlayerData.instance.StageCurrentHP[(int)PlayerData.instance.InvasionStage_List[i].stageID] <= 0) {
						PlayerData.instance.InvasionStage_List.RemoveAt(i);
						PlayerData.instance.InvasionNoticeCheck = false;
						PlayerData.instance.StageState_Save();

						if(GameMain.instance.bNetworkPlayerData == true) {
							PlayerData.instance.Save_StageState_NET();
						}

						PlayerData.instance.Rebuild_StageUI(id);

						// With stage info mode on, the panel is found under the sub UI, whose root
						// is cached on PlayerData, and refreshed for this stage.
						if(PlayerData.instance.stageinfoMode == true) {
							if(PlayerData.instance.SubUI == null) {
                                PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
							}
							StageInfo info = null;
							if(PlayerData.instance.SubUI != null) {
                                info = Utilities.FindComponent<StageInfo>(PlayerData.instance.SubUI.transform, "07 - Stage Info");
							}

							if(info != null) {
                                info.Set_Stage(id);
							}
						}
                    } 
                    else {
                        PlayerData.instance.Rebuild_StageUI(id);
					}
                }
			} else {
                // Entries already at zero HP are dropped unless they are the current stage or the
                // one being started. The loop stops after such a removal, so at most one of these
                // goes per frame.
                if (PlayerData.instance.InvasionStage_List[i].stageID != (StageID)PlayerData.instance.Stageidx &&
                    PlayerData.instance.InvasionStage_List[i].stageID != PlayerData.instance.tryStart_StageID) {
					PlayerData.instance.InvasionStage_List.RemoveAt(i);
					PlayerData.instance.InvasionNoticeCheck = false;
					PlayerData.instance.StageState_Save();
					if(GameMain.instance.bNetworkPlayerData == true) {
						PlayerData.instance.Save_StageState_NET();
					}
					break;
                }
            }
        }
    }

    /// <summary>
    /// Marks the opponent as not loaded. Then, only in network mode with a non-empty local list, it
    /// requests one opponent by name; offline nothing is requested. Random.Range excludes its upper
    /// bound, so a count of 3 picks index 0, 1 or 2.
    /// </summary>
    private void LoadOppData()
    {
        GameMain.instance.bInvasionOPPLaadDone = false;
        if (GameMain.instance.bNetworkPlayerData == true && PlayerData.instance.Local_InvasionList.Count > 0)
        {
            int index = UnityEngine.Random.Range(0, PlayerData.instance.Local_InvasionList.Count);
            if (PlayerData.instance.Local_InvasionList.Count > index)
            {
                string oppName = PlayerData.instance.Local_InvasionList[index].oppName;
                MDNetwork.Instance.WebRequestGetInvasionOpponent(oppName);
            }
        }
    }

    /// <summary>
    /// Builds one CharactorUI per entry of readyslotWholeidx from parallel lists sharing that
    /// index, so every list needs at least as many items. Personality traits are fixed values; exp
    /// is set to the maximum for the level below the sent one, and lev is recomputed from that exp.
    /// </summary>
    private void InvasionOpponent_LoadPass(string oppName, string oppPartyName, List<int> readyslotWholeidx, List<int> readyslot, List<int> readyslotlev,
											List<string> readyslotname, List<int> readyslotRarity, List<float> readyslotVITAL, List<float> readyslotATK, List<float> readyslotDEF,
											List<float> readyslotHP_ADD, List<float> readyslotATK_ADD, List<float> readyslotDEF_ADD, int guardianID, float guardianEXP, List<LeagueItem> oppLeagueItems)
	{
        List<CharactorUI> readyCharactorList = new List<CharactorUI>();
		
		for (int index = 0; index < readyslotWholeidx.Count; index++)
		{		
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
        GameMain.instance.InvasionEnemyCharactorList = readyCharactorList;
		
		// Each enemy character gets an opponent inventory loaded by opponent name and its
		// WholeIdx.
		foreach (CharactorUI ch in readyCharactorList)
		{
			ch.heroinven = new Inventory();
			ch.heroinven.InitOpp();
			ch.heroinven.Load_Inventory_NET(oppName, ch.WholeIdx);
		}
		
		// Invasion data holds the party, the guardian id, a guardian level derived from its exp,
		// and a copy of the league item list. The three flags at the end mark the opponent as
		// ready.
		GameMain.instance._invasionData = new InvasionData(StageID.Start, oppName);
		GameMain.instance._invasionData.SetParty(readyCharactorList);
		
		GameMain.instance._invasionData.PartyGuardianID = (GuardianID)guardianID;
		GameMain.instance._invasionData.PartyGuardian_Lev = GuardianUI.CalcLevel((int)guardianEXP);
		GameMain.instance._invasionData.oppLeagueItem = new List<LeagueItem>(oppLeagueItems);
		
		GameMain.instance.bWaitingForInvasionServerData = false;
		GameMain.instance.IsReadyLoadData = true;
		GameMain.instance.bInvasionOPPLaadDone = true;
	}

    /// <summary>
    /// Setting this above the load threshold rearms the opponent request on the next tick.
    /// </summary>
    public float Seconds {
		get {
            return m_fSeconds;
		}
		set {
            m_fSeconds = value;
		}
	}

}
