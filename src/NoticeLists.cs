/*
 * Keeps the player's pending notices in one list and keeps the list's UI and saved state in step
 * with it. Each Add method first scans the list for an entry with the same key (base ID, exam unit
 * index, party index, or the single chance card slot) and adds a new Notice only if none is found.
 * Each Remove method deletes the entry it finds. Every change to the list calls
 * ListManager.Rebuild, so ListManager must be assigned first. Exam changes also start or stop a
 * timer in the exam manager, and party work changes save through PlayerData.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class NoticeLists
{
    /// <summary>
    /// Only the first Init call sets the shared instance; later instances leave it unchanged.
    /// </summary>
    public void Init()
    {
        if (Instance == null)
            Instance = this;
    }

    private static NoticeLists Instance = null;
    public static NoticeLists instance
    {
        get
        {
            return Instance;
        }
    }

	public NoticeListManager ListManager;
    public List<Notice> NoticeList = new List<Notice>();
	public int NoticeCount;

    public void AddBaseNotice(BaseNoticeID _ID)
    {
        int ListIdx = -1;
        // Compares the ID of every entry, not only Base ones; entries of other kinds keep ID at
        // the enum's default value.
        for (int i = 0; i < NoticeList.Count; i++)
        {
            if (NoticeList[i].ID == _ID)
                ListIdx = i;
        }
        // Each ID is added once. A repeated call with the same ID does nothing: no sound plays and
        // no rebuild happens.
        if (ListIdx == -1)
        {
            Notice notice = new Notice(NoticeType.Base);
            notice.Set_BaseNotice_ID(_ID);
            
            // The quest sound plays for a new base notice unless its ID is one of the listed party
            // work-done IDs or Exam, and only when a SoundManager exists.
            if (_ID != BaseNoticeID.Party0_WorkDone &&
                _ID != BaseNoticeID.Party2_WorkDone &&
                _ID != BaseNoticeID.Party3_WorkDone &&
                _ID != BaseNoticeID.Party4_WorkDone &&
                _ID != BaseNoticeID.Party5_WorkDone &&
                _ID != BaseNoticeID.Exam &&
                SoundManager.instance != null)
                SoundManager.instance.PlaySEAudioProcess(ListManager.QuestNotice_Sound, false);
            NoticeList.Add(notice);
            ListManager.Rebuild();
        }
    }
	
	/// <summary>
	/// Answers whether any entry carries this ID, using the same type-blind comparison as
	/// AddBaseNotice.
	/// </summary>
	public bool Check_BaseNotice( BaseNoticeID _ID )
	{
        for (int i = 0; i < NoticeList.Count; i++)
		{
			if (NoticeList[i].ID == _ID)
                return true;
		}
		
		return false;
	}

    public void RemoveBaseNotice(BaseNoticeID _ID)
    {
        int ListIdx = -1;
        // Stops at the first matching entry, so only one entry is removed per call.
        for (int i = 0; i < NoticeList.Count; i++)
        {
            if (NoticeList[i].ID == _ID)
            {
                ListIdx = i;
                break;
            }
        }
        if (ListIdx > -1)
        {
            NoticeList.RemoveAt(ListIdx);
            ListManager.Rebuild();
        }
    }

	/// <summary>
	/// Performs the same search and removal as RemoveBaseNotice.
	/// </summary>
	public void RemoveBaseNotice_Invasion(BaseNoticeID _ID)
	{
		int ListIdx = -1;
		for (int i = 0; i < NoticeList.Count; i++)
		{
			if (NoticeList[i].ID == _ID)
			{
				ListIdx = i;
				break;
			}
		}
		if (ListIdx > -1)
		{
			NoticeList.RemoveAt(ListIdx);
			ListManager.Rebuild();
		}
	}

    /// <summary>
    /// True only for a unit with a whole index of 0 or more that has no exam notice yet. Index 3
    /// with no entry at 3 gives true, while index -1 always gives false.
    /// </summary>
    public bool CanExam(CharactorUI unitUI)
    {
        if (unitUI.WholeIdx > -1)
        {
            int ListIdx = -1;
            for (int i = 0; i < NoticeList.Count; i++)
            {
                if (NoticeList[i].ExamNotice_WholeIdx == unitUI.WholeIdx)
                {
                    ListIdx = i;
                }
            }
            if (ListIdx == -1)
            {
                return true;
            }
            else 
            {
                return false;
            }
        }
        else 
        {
            return false;
        }
    }

    public void AddExamNotice(CharactorUI unitUI)
    {
        if (unitUI.WholeIdx > -1)
        {
            int ListIdx = -1;
            for (int i = 0; i < NoticeList.Count; i++)
            {
                if (NoticeList[i].ExamNotice_WholeIdx == unitUI.WholeIdx)
                {
                    ListIdx = i;
                }
            }
            if (ListIdx == -1)
            {
                // Add Notice List
                GameMain.instance._examManager.AddExamTimer(unitUI.WholeIdx);
                Notice notice = new Notice(NoticeType.ExamTimer);
                notice.Set_ExamNotice(unitUI);
                NoticeList.Add(notice);
                ListManager.Rebuild();
            }
            else
            {
            	return;
            }
        }
    }
    
    /// <summary>
    /// Rebuilds an exam notice from saved data. The timer resumes with the saved
    /// ExamNotice_seconds, and a fresh Notice is built from the saved index and unit ID instead of
    /// _notice itself being added.
    /// </summary>
    public void Add_Load_ExamNotice(Notice _notice)
    {
        if (_notice.ExamNotice_WholeIdx > -1)
        {
            int ListIdx = -1;
            for (int i = 0; i < NoticeList.Count; i++)
            {
                if (NoticeList[i].ExamNotice_WholeIdx == _notice.ExamNotice_WholeIdx)
                {
                    ListIdx = i;
                }
            }
            if (ListIdx == -1)
            {
                // Add Notice List
                GameMain.instance._examManager.Add_LoadExamTimer(_notice.ExamNotice_WholeIdx, _notice.ExamNotice_seconds);
                Notice notice = new Notice(NoticeType.ExamTimer);
                notice.Set_Load_ExamNotice(_notice.ExamNotice_WholeIdx, _notice.ExamNotice_unitID);
                NoticeList.Add(notice);
                ListManager.Rebuild();
            }
            else
            {
                return;
            }
        }
    }

    public void RemoveExamNotice(int unitWholeIdx)
    {
        // Indexes of -1 or less are ignored. For a found entry, the notice is removed first and
        // its timer stopped after.
        if (unitWholeIdx > -1)
        {
            int ListIdx = -1;
            for (int i = 0; i < NoticeList.Count; i++)
            {
                if (NoticeList[i].ExamNotice_WholeIdx == unitWholeIdx)
                {
                    ListIdx = i;
                }
            }
            if (ListIdx > -1)
            {
                NoticeList.RemoveAt(ListIdx);
                GameMain.instance._examManager.RemoveExamTimer(unitWholeIdx);
                ListManager.Rebuild();
            }
            else
            {
                return;
            }
        }
    }
	
	// PartyWorkDone
    public void AddPartyWorkDoneNotice(int _worklev, int _partyidx, PartyState _state, float _cool_ratio, List<int> _wholeIndex)
    {
        // Party notices are keyed by party index alone. A second call for a party that already has
        // one neither adds nor saves.
        int ListIdx = -1;
        for (int i = 0; i < NoticeList.Count; i++)
        {
            if (NoticeList[i].partyindex == _partyidx)
            {
                ListIdx = i;
            }
        }
        if (ListIdx == -1)
        {
            // Add Notice List
            Notice notice = new Notice(NoticeType.PartyWorkDone);
            notice.Set_WorkDoneNotice(_worklev, _partyidx, _state, _cool_ratio, _wholeIndex);
			
            NoticeList.Add(notice);
            ListManager.Rebuild();

			// Offline play saves through both calls below, while network play saves only through
			// the NET call.
			if( !GameMain.instance.bNetworkPlayerData ) 
            {
                PlayerData.instance.PartyWork_Save();           //playerpref
                PlayerData.instance.Save_PartyWork_NET();       //web
            }
            else 
            {
                PlayerData.instance.Save_PartyWork_NET();
            }
        }
    }
    /// <summary>
    /// Restores a party work notice from saved data. Unlike AddPartyWorkDoneNotice it saves
    /// nothing, so loading does not write the data straight back.
    /// </summary>
    public void Load_AddPartyWorkDoneNotice(int _worklev, int _partyidx, PartyState _state, float _cool_ratio, List<int> WholindexList)
    {
        int ListIdx = -1;
        for (int i = 0; i < NoticeList.Count; i++)
        {
            if (NoticeList[i].partyindex == _partyidx)
            {
                ListIdx = i;
            }
        }
        if (ListIdx == -1)
        {
            // Add Notice List
            Notice notice = new Notice(NoticeType.PartyWorkDone);
            notice.Set_WorkDoneNotice(_worklev, _partyidx, _state, _cool_ratio, WholindexList);
            NoticeList.Add(notice);
            ListManager.Rebuild();
        }
    }


    public void RemovePartyWorkDoneNotice(int _partyidx)
    {
        int ListIdx = -1;
        for (int i = 0; i < NoticeList.Count; i++)
        {
            if (NoticeList[i].partyindex == _partyidx)
            {
                ListIdx = i;
            }
        }
        if (ListIdx > -1)
        {
            NoticeList.RemoveAt(ListIdx);
            ListManager.Rebuild();

            // After removal the party slots are saved first and the party work second, each
            // through the network or local path chosen by bNetworkPlayerData.
            if (GameMain.instance.bNetworkPlayerData) 
            {
                PlayerData.instance.Save_PartySlot_NET();
            }
            else 
            {
                PlayerData.instance.Save_PartySlot();
            }

            if( GameMain.instance.bNetworkPlayerData ) 
            {
                PlayerData.instance.Save_PartyWork_NET();
            }
            else 
            {
                PlayerData.instance.PartyWork_Save();           //playerpref
                PlayerData.instance.Save_PartyWork_NET();       //web
            }
        }
        else
        {
            return;
        }
    }

    public void AddChanceCardNotice(ChanceCard _ChanceCardID, ChanceCardType _ChanceCardtype)
    {
        int ListIdx = -1;
        for (int i = 0; i < NoticeList.Count; i++)
        {
            // Only one chance card notice is kept: any entry of type ChanceCard counts as a match,
            // whatever its card.
            if (NoticeList[i].Type == NoticeType.ChanceCard)
            {
                ListIdx = i;
            }
        }
        if (ListIdx == -1)
        {
            // Add Notice List
            Notice notice = new Notice(NoticeType.ChanceCard);
            notice.Set_ChanceCard(_ChanceCardID, _ChanceCardtype);

            NoticeList.Add(notice);

			// A unique-unit card also rebuilds ListManager's UnitComaUIMan before the notice list
			// itself is rebuilt.
			if( _ChanceCardID == ChanceCard.uniqueUnit_chancecard)
			{
				if( ListManager != null )
				{
					ListManager.UnitComaUIMan.Rebuild();					
				}
			}

            ListManager.Rebuild();
        }
    }

    /// <summary>
    /// Removes the last ChanceCard entry found, which is the only one when entries are added
    /// through AddChanceCardNotice.
    /// </summary>
    public void RemoveChanceCardNotice()
    {
        int ListIdx = -1;
        for (int i = 0; i < NoticeList.Count; i++)
        {
            if (NoticeList[i].Type == NoticeType.ChanceCard)
            {
                ListIdx = i;
            }
        }

        if (ListIdx > -1)
        {
            NoticeList.RemoveAt(ListIdx);
            ListManager.Rebuild();
        }
        else
        {
            return;
        }
    }


    /// <summary>
    /// A party can start work only if it has no pending work-done notice and its party manager
    /// reports Wait. _partyidx must be a valid index into GameMain's _partyMan.
    /// </summary>
    public bool Can_PartyWork(int _partyidx)
    {
        int ListIdx = -1;
        for (int i = 0; i < NoticeList.Count; i++)
        {
            if (NoticeList[i].partyindex == _partyidx)
            {
                ListIdx = i;
            }
        }

        if (ListIdx > -1)
        {
            return false;
        }
        else
        {
            if (GameMain.instance._partyMan[_partyidx].State == PartyState.Wait)
                return true;
            else
                return false;
        }
    }

    /// <summary>
    /// Returns true after opening the work-done window with the stored level, party, state, cool
    /// ratio and unit index list, and false when the party has no notice.
    /// </summary>
    public bool Open_PartyWorkDoneNotice(int _partyidx)
    {
        int ListIdx = -1;
        for (int i = 0; i < NoticeList.Count; i++)
        {
            if (NoticeList[i].partyindex == _partyidx)
            {
                ListIdx = i;
            }
        }

        if (ListIdx > -1)
        {
            Notice notice = NoticeList[ListIdx];
            // SubUI is found by name once and cached on PlayerData for later calls.
            if (PlayerData.instance.SubUI == null)
                PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
            WorkDoneManager _workDone = Utilities.FindComponent<WorkDoneManager>(PlayerData.instance.SubUI.transform, "22 - WorkDoneManager");
            _workDone.gameObject.SetActiveRecursively(true);
            _workDone.OnOpen();
            _workDone.Set(notice.worklev, notice.partyindex, notice.State, notice._cool_ratio, notice.WholindexList);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Each Get_Left method returns a new list of the matching entries in list order; the entries
    /// themselves are shared with NoticeList.
    /// </summary>
    public List<Notice> Get_LeftExamNotice()
    {
        List<Notice> _examlist = new List<Notice>();
        for (int i = 0; i < NoticeList.Count; i++)
        {
            if (NoticeList[i].Type == NoticeType.ExamTimer)
            {
                _examlist.Add(NoticeList[i]);
            }
        }

        return _examlist;
    }

    public List<Notice> Get_LeftQuestNotice()
    {
        List<Notice> _questlist = new List<Notice>();
        for (int i = 0; i < NoticeList.Count; i++)
        {
            if (NoticeList[i].Type == NoticeType.Base)
            {
                // Only the base IDs named here count as quest notices. This set is kept separately
                // from the switches in Notice, so a new quest ID has to be added in each place.
                if (NoticeList[i].ID == BaseNoticeID.Quest_1_1 ||
                    NoticeList[i].ID == BaseNoticeID.Quest_1_2 ||
                    NoticeList[i].ID == BaseNoticeID.Quest_1_3 ||
                    NoticeList[i].ID == BaseNoticeID.Event_1 ||
                    NoticeList[i].ID == BaseNoticeID.Event_2 ||
                    NoticeList[i].ID == BaseNoticeID.Event_3 ||
                    NoticeList[i].ID == BaseNoticeID.Event_4 ||
                    NoticeList[i].ID == BaseNoticeID.Event_5 ||
                    NoticeList[i].ID == BaseNoticeID.Event_6 ||
                    NoticeList[i].ID == BaseNoticeID.Event_7 ||
                    NoticeList[i].ID == BaseNoticeID.Event_8 ||
                    NoticeList[i].ID == BaseNoticeID.Event_9 ||
                    NoticeList[i].ID == BaseNoticeID.Event_10 ||
                    NoticeList[i].ID == BaseNoticeID.Event_11 ||
                    NoticeList[i].ID == BaseNoticeID.Event_12 ||
                    NoticeList[i].ID == BaseNoticeID.Event_13 ||
					NoticeList[i].ID == BaseNoticeID.Quest_2_1 ||
					NoticeList[i].ID == BaseNoticeID.Event_19 ||
					NoticeList[i].ID == BaseNoticeID.Quest_3_1 ||
					NoticeList[i].ID == BaseNoticeID.Quest_4_1 ||
					NoticeList[i].ID == BaseNoticeID.Quest_5_1 ||
					NoticeList[i].ID == BaseNoticeID.Quest_6_1 ||
					NoticeList[i].ID == BaseNoticeID.Quest_7_1 
					)
                {
                    _questlist.Add(NoticeList[i]);
                }
            }
        }

        return _questlist;
    }

    public List<Notice> Get_LeftWorkDoneNotice()
    {
        List<Notice> _WorkDoneList = new List<Notice>();
        for (int i = 0; i < NoticeList.Count; i++)
        {
            if (NoticeList[i].Type == NoticeType.PartyWorkDone)
            {
                _WorkDoneList.Add(NoticeList[i]);
            }
        }

        return _WorkDoneList;
    }
}
