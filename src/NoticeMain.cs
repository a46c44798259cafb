/*
 * Holds one serializable main-screen notice for a base ID. Set_BaseNotice_ID fills it from three
 * parallel switches that give the sprite, the localization key and the menu method name, and it
 * finds the menu object by scene name. Only the Search, Machine, Exam, Invasion and Bandit IDs map
 * to values; every other ID gets empty strings in all three.
 */
using UnityEngine;

[System.Serializable]
public class NoticeMain
{
	public NoticeType Type;
	public GameObject thisObj;
	public GameObject FunctionTarget;
	public string SpriteName = string.Empty;
	public string FunctionTargetName = string.Empty;
	public string FunctionName = string.Empty;
	public string LocalizeKey = string.Empty;
	public float circletime = 10.0f;
    // pair
    public BaseNoticeID ID;

	public NoticeMain(NoticeType _Type)
	{
		Type = _Type;
	}

	public void Set_BaseNotice_ID(BaseNoticeID _ID)
    {
        ID = _ID;
        SpriteName = Get_BaseNotice_SpriteName(ID);
		FunctionTarget = GameObject.Find("01 - Menu");
		FunctionTargetName = "Menu";
        FunctionName = Get_BaseNotice_FunctionName(ID);
		// LocalizeKey is the field this setup adds over Notice's base setup. For example, Exam
		// gives "exam_notice" with sprite "exam" and method "OnExam".
		LocalizeKey = Get_BaseNotice_LocalizeKey(ID);
    }


	static string Get_BaseNotice_SpriteName(BaseNoticeID _ID)
	{
		switch (_ID)
		{
		case BaseNoticeID.Search:
			return "standard_search";
		case BaseNoticeID.Machine:
			return "xpmachine";
		case BaseNoticeID.Exam:
			return "exam";
		case BaseNoticeID.Invasion:
			return "invade_icon";
		case BaseNoticeID.Bandit:
			return "bandit_attack";
		}

		return string.Empty;
	}

	static string Get_BaseNotice_LocalizeKey(BaseNoticeID _ID)
	{
		switch (_ID)
		{
		case BaseNoticeID.Search:
			return "search_notice";
		case BaseNoticeID.Machine:
			return "machine_notice";
		case BaseNoticeID.Exam:
			return "exam_notice";
		case BaseNoticeID.Invasion:
			return "invasion_notice";
		case BaseNoticeID.Bandit:
			return "bandit_notice";
		}

		return string.Empty;
	}

	static string Get_BaseNotice_FunctionName(BaseNoticeID _ID)
	{
		switch (_ID)
		{
		case BaseNoticeID.Search:
			return "OnSearchUnit";
		case BaseNoticeID.Machine:
			return "OnMachine";
		case BaseNoticeID.Exam:
			return "OnExam";
		case BaseNoticeID.Invasion:
			return "OnInvasion";
		case BaseNoticeID.Bandit:
			return "OnBandit";
		}

		return string.Empty;
	}
}
