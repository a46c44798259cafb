/*
 * Holds one entry of the notice list as serializable data. The constructor fixes the kind, and one
 * Set method per kind fills the key fields (base ID, exam unit index, party work result or chance
 * card). Each also sets the sprite name, the object and method name to call when the entry is
 * used, and circletime. The Set_Load variants build the same entry from saved values instead of
 * live UI objects. Fields that belong to other kinds keep their defaults, and the key searches in
 * NoticeLists compare those fields across every entry.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class Notice
{
	public NoticeType Type;
	public GameObject thisObj;
	public GameObject FunctionTarget;
	public string SpriteName = string.Empty;
	public string FunctionTargetName = string.Empty;
	public string FunctionName = string.Empty;
	/// <summary>
	/// Defaults to 10; the work-done and chance card setters reset it to 0.
	/// </summary>
	public float circletime = 10.0f;
    // pair
    public BaseNoticeID ID;
    // exam
	public int ExamNotice_WholeIdx = -1;
    public UnitID ExamNotice_unitID;
    public float ExamNotice_seconds = 60.0f;
    // work done
	public int partyindex = -1;
	public int worklev;
    public List<int> WholindexList = new List<int>();
    public PartyState State;
    public float _cool_ratio;

    public ChanceCard ChanceCardID;
    public ChanceCardType ChanceCardAplly;

	public Notice(NoticeType _Type)
	{
		Type = _Type;
	}

	public void Set_BaseNotice_ID(BaseNoticeID _ID)
    {
        ID = _ID;
        // Sprite and function name come from two parallel switches on the ID, and IDs outside them
        // get empty strings. The menu object is looked up by scene name on each call.
        SpriteName = Get_BaseNotice_SpriteName(ID);
		FunctionTarget = GameObject.Find("01 - Menu");
		FunctionTargetName = "Menu";
        FunctionName = Get_BaseNotice_FunctionName(ID);
    }

    public void Set_ExamNotice(CharactorUI unitUI)
    {
        ExamNotice_WholeIdx = unitUI.WholeIdx;
        ExamNotice_unitID = (UnitID)unitUI.unitID;
        SpriteName = unitUI.spriteName;
        // The list manager's object becomes the target only in the Lobby scene and only with both
        // managers present. Elsewhere the target is null while FunctionTargetName still names it.
        if(NoticeListManager.instance != null && SceneChangeManager.instance != null && 
			SceneChangeManager.instance.CurrentSceneID == enSceneID.Lobby )
            FunctionTarget = NoticeListManager.instance.gameObject;
        else
            FunctionTarget = null;
        FunctionTargetName = "NoticeListManager";
        FunctionName = "ShowExamResult";
    }

    public void Set_Load_ExamNotice(int _wholeIdx, UnitID _unitID)
    {
        ExamNotice_WholeIdx = _wholeIdx;
        ExamNotice_unitID = _unitID;
        // A loaded entry has no CharactorUI, so the sprite is derived from the unit ID through
        // CharactorUI.ConvertUI.
        SpriteName = CharactorUI.ConvertUI( (EUnitID)_unitID );
        if (NoticeListManager.instance != null && SceneChangeManager.instance != null && 
			SceneChangeManager.instance.CurrentSceneID == enSceneID.Lobby )
            FunctionTarget = NoticeListManager.instance.gameObject;
        else
            FunctionTarget = null;
        FunctionTargetName = "NoticeListManager";
        FunctionName = "ShowExamResult";
    }

    public void Set_WorkDoneNotice(int _worklev, int _partyidx, PartyState _state, float _cool_ratio, List<int> WholindexList)
    {
        this.worklev = _worklev;
        this.partyindex = _partyidx;
        this.State = _state;
        this._cool_ratio = _cool_ratio;
        this.SpriteName = Get_WorkDone_SpriteName(partyindex);
        // Keeps the caller's list object itself rather than a copy, so later changes to that list
        // show up in this notice.
        this.WholindexList = WholindexList;
		if(NoticeListManager.instance != null && SceneChangeManager.instance != null && 
			SceneChangeManager.instance.CurrentSceneID == enSceneID.Lobby )
            FunctionTarget = NoticeListManager.instance.gameObject;
        else
            FunctionTarget = null;
        FunctionTargetName = "NoticeListManager";
        FunctionName = "ShowWorkResult";
        circletime = 0.0f;
    }
    public void Set_Load_WorkDoneNotice(int _worklev, int _partyidx, PartyState _state, float _cool_ratio, List<int> WholindexList)
    {
        this.worklev = _worklev;
        this.partyindex = _partyidx;
        this.State = _state;
        this._cool_ratio = _cool_ratio;
        this.SpriteName = Get_WorkDone_SpriteName(partyindex);
        this.WholindexList = WholindexList;
        if (NoticeListManager.instance != null && SceneChangeManager.instance != null && 
			SceneChangeManager.instance.CurrentSceneID == enSceneID.Lobby )
            FunctionTarget = NoticeListManager.instance.gameObject;
        else
            FunctionTarget = null;
        FunctionTargetName = "NoticeListManager";
        FunctionName = "ShowWorkResult";
        circletime = 0.0f;
    }

    public void Set_ChanceCard(ChanceCard _ChanceCard, ChanceCardType _ChanceCardAplly)
    {
        this.ChanceCardID = _ChanceCard;
        this.ChanceCardAplly = _ChanceCardAplly;
        this.SpriteName = Get_ChanceCard_SpriteName(ChanceCardID);
        if (NoticeListManager.instance != null && SceneChangeManager.instance != null && 
			SceneChangeManager.instance.CurrentSceneID == enSceneID.Lobby )
            FunctionTarget = NoticeListManager.instance.gameObject;
        else
            FunctionTarget = null;
        FunctionTargetName = "NoticeListManager";
        FunctionName = "ShowChanceCardToolTip";
        circletime = 0.0f;
    }

	/// <summary>
	/// Maps the listed quest and event IDs to one shared icon. Any other ID, including the party
	/// work-done and Exam IDs, returns an empty string.
	/// </summary>
	static string Get_BaseNotice_SpriteName(BaseNoticeID _ID)
	{
		switch (_ID)
		{
		case BaseNoticeID.Quest_1_1:
		case BaseNoticeID.Quest_1_2:
		case BaseNoticeID.Quest_1_3:
		case BaseNoticeID.Event_1:
		case BaseNoticeID.Event_2:
		case BaseNoticeID.Event_3:
		case BaseNoticeID.Event_4:
		case BaseNoticeID.Event_5:
		case BaseNoticeID.Event_6:
		case BaseNoticeID.Event_7:
		case BaseNoticeID.Event_8:
		case BaseNoticeID.Event_9:
		case BaseNoticeID.Event_10:
		case BaseNoticeID.Event_11:
		case BaseNoticeID.Event_12:
		case BaseNoticeID.Event_13:
		case BaseNoticeID.Event_14:
		case BaseNoticeID.Event_15:
		case BaseNoticeID.Event_16:
		case BaseNoticeID.Event_17:
		case BaseNoticeID.Quest_2_1:
		case BaseNoticeID.Event_19:
		case BaseNoticeID.Quest_3_1:
		case BaseNoticeID.Quest_4_1:
		case BaseNoticeID.Quest_5_1:
		case BaseNoticeID.Quest_6_1:
		case BaseNoticeID.Quest_7_1:
			return "quest_icon";
		}
		
		return string.Empty;
	}

	/// <summary>
	/// Covers the same ID set as Get_BaseNotice_SpriteName, so new IDs must be added to both
	/// switches to get both an icon and a handler.
	/// </summary>
	static string Get_BaseNotice_FunctionName(BaseNoticeID _ID)
	{
		switch (_ID)
		{
		case BaseNoticeID.Quest_1_1:
		case BaseNoticeID.Quest_1_2:
		case BaseNoticeID.Quest_1_3:
		case BaseNoticeID.Event_1:
		case BaseNoticeID.Event_2:
		case BaseNoticeID.Event_3:
		case BaseNoticeID.Event_4:
		case BaseNoticeID.Event_5:
		case BaseNoticeID.Event_6:
		case BaseNoticeID.Event_7:
		case BaseNoticeID.Event_8:
		case BaseNoticeID.Event_9:
		case BaseNoticeID.Event_10:
		case BaseNoticeID.Event_11:
		case BaseNoticeID.Event_12:
		case BaseNoticeID.Event_13:
		case BaseNoticeID.Event_14:
		case BaseNoticeID.Event_15:
		case BaseNoticeID.Event_16:
		case BaseNoticeID.Event_17:
		case BaseNoticeID.Quest_2_1:
		case BaseNoticeID.Event_19:
		case BaseNoticeID.Quest_3_1:
		case BaseNoticeID.Quest_4_1:
		case BaseNoticeID.Quest_5_1:
		case BaseNoticeID.Quest_6_1:
		case BaseNoticeID.Quest_7_1:
			return "OnQuest";
		}
		return string.Empty;
	}

    /// <summary>
    /// Party index 0 to 4 maps to team_icon_1 to team_icon_5, so index 2 gives "team_icon_3"; any
    /// other index gives an empty string.
    /// </summary>
    static string Get_WorkDone_SpriteName(int _partyindex)
    {
        switch (_partyindex)
        {
            case 0:
                return "team_icon_1";
            case 1:
                return "team_icon_2";
            case 2:
                return "team_icon_3";
            case 3:
                return "team_icon_4";
            case 4:
                return "team_icon_5";
        }

        return string.Empty;
    }

    /// <summary>
    /// Returns the same sprite for every card; the argument is not read.
    /// </summary>
    static string Get_ChanceCard_SpriteName(ChanceCard _ChanceCard)
    {
        return "today_chace_icon";
    }
}
