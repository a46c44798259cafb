/*
 * League leaderboard panel that lists the top players of a chosen tier and, on request, the
 * players ranked near the local player, ten rows per page. Init shows the panel and caches widgets
 * once in InitUI. InitVariables then registers TierTopListCallback and LeaderNearListCallback on
 * the network singleton, sends both requests and resets paging. mChkNearList decides which list
 * the page buttons draw; LeaderNearListOpen sets it and InitVariables clears it. The near-list
 * response also fills the player's own row and can open LeagueAccounts once for a pending reward,
 * and OnClose hands control back to the parent LeaderBoard.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LeaderBoard_League : MonoBehaviour
{
	public void Init()
	{
		OnOpen();
		InitUI();
		InitVariables();
	}

	private void InitUI()
	{
		// Each reference is looked up only while it is null, so repeat Init calls from UndoBack
		// reuse it.
		if (m_goLeagueAccounts == null)
		{
			m_goLeagueAccounts = transform.parent.FindChild("LeagueAccounts").GetComponent<LeagueAccounts>();
		}
		if (m_BackButton == null)
		{
			m_BackButton = transform.FindChild("Btn_Back").gameObject;
			// The back button starts hidden and the loading label shown; LeaderNearListCallback
			// reverses both when the near list arrives.
			m_BackButton.gameObject.SetActive(false);
		}
		if (m_goLoading == null)
		{
			m_goLoading = transform.FindChild("Label_loading").gameObject;
			m_goLoading.gameObject.SetActive(true);
		}
		if (sprite_LeagueMark == null)
		{
			sprite_LeagueMark = CommonUtil.RecursiveFind(gameObject, "Sprite_leagueMark").GetComponent<UISprite>();
		}
		if (sprite_PlayerLeagueMark == null)
		{
			sprite_PlayerLeagueMark = CommonUtil.RecursiveFind(gameObject, "Sprite_playerleagueMark").GetComponent<UISprite>();
		}
		if (Go_parentLeaderBoard == null)
		{
			Go_parentLeaderBoard = transform.parent.GetComponent<LeaderBoard>();
		}
		if (itemPlayerLeagueInfo == null)
		{
			itemPlayerLeagueInfo = CommonUtil.RecursiveFind(gameObject, "Go_PlayerScore").GetComponent<ItemLeagueUserInfo>();
		}
		if (m_itemLeagueUserInfoList == null)
		{
			m_itemLeagueUserInfoList = new List<ItemLeagueUserInfo>();
			Transform transform = CommonUtil.RecursiveFind(gameObject, "Go_UserList").transform;
			int childCount = transform.childCount;
			for (int i = 0; i < childCount; i++)
			{
				ItemLeagueUserInfo component = transform.FindChild("GoUserList" + i).GetComponent<ItemLeagueUserInfo>();
				m_itemLeagueUserInfoList.Add(component);
			}
		}
		// These five objects are the normal-view controls that UndoLeagueList toggles as a group,
		// with the undo button always toggled the opposite way.
		if (Go_UndoList == null)
		{
			Go_UndoList = new List<GameObject>();
			Transform transform2 = transform;
			// This local variable shadows the component's gameObject property inside this block.
			GameObject gameObject = transform2.FindChild("Btn_LselectLeft").gameObject;
			Go_UndoList.Add(gameObject);
			gameObject = transform2.FindChild("Btn_LselectRight").gameObject;
			Go_UndoList.Add(gameObject);
			gameObject = transform2.FindChild("Btn_Back").gameObject;
			Go_UndoList.Add(gameObject);
			gameObject = transform2.FindChild("Sprite_playerleagueMark").gameObject;
			Go_UndoList.Add(gameObject);
			gameObject = transform2.FindChild("Go_PlayerScore").gameObject;
			Go_UndoList.Add(gameObject);
		}
		if (sprite_UndoBtn == null)
		{
			sprite_UndoBtn = transform.FindChild("Btn_UndoBack").GetComponent<UISprite>();
		}
	}

	private void InitVariables()
	{
		Singleton<MDNetwork>.Instance.TierTopList = TierTopListCallback;
		// Requests the player's tier with arguments 1 and 50; the near list below is requested by
		// player name with 20.
		Singleton<MDNetwork>.Instance.WebRequestGetLeaderTierTopList(PlayerData.instance.PVPtier, 1, 50);
		Singleton<MDNetwork>.Instance.NearList = LeaderNearListCallback;
		Singleton<MDNetwork>.Instance.WebRequestGetLeaderNearList(PlayerData.instance.Playername, 20);
		// Paging returns to page 1 in top-list mode.
		mChkNearList = false;
		mTotalPage = 0;
		mPlayerNearTotalPage = 0;
		mFirstPage = 0f;
		mLastPage = 0f;
		mCurrentPage = 1;
		mUserListCount = 0;
		mPlayerNearListCount = 0;
		// Starts at the player's own league, so SelectLeague below requests the same tier's top
		// list and either response matches the mark.
		mLeagueCurrent = PlayerData.instance.PVPtier;
		sprite_PlayerLeagueMark.spriteName = "tier_" + PlayerData.instance.PVPtier;
		// Normal view: the controls are shown and the undo button is hidden.
		UndoLeagueList(true);
		SelectLeague(mLeagueCurrent);
	}

	public void OnDestroy()
	{

	}

	private void TierTopListCallback(List<object> _list)
	{
		// The count and page total apply to top-list mode only.
		mUserListCount = _list.Count;
		mTotalPage = Mathf.CeilToInt((float)mUserListCount / CONSTANT.NUM_PER_PAGE);
		mUserObjList = new List<object>();
		// Each item must be a Dictionary; its "value" entry is kept, or null when that key is
		// missing.
		foreach (Dictionary<string, object> item in _list)
		{
			var dic = GetDic(item, "value");
			mUserObjList.Add(dic);
		}
		// Draws from mCurrentPage, which SelectLeague set to 1 before sending the request.
		AddUserItem(FirstPage, LastPage, mUserObjList);
	}

	private void LeaderNearListCallback(List<object> _list)
	{
		mPlayerNearListCount = _list.Count;
		// The raw response is kept so that LeaderNearListOpen can build the near list later.
		mPlayerObjList = _list;
		foreach (Dictionary<string, object> item in _list)
		{
			var dic = GetDic(item, "value");
			var list = dic as List<object>;
			for (int i = 0; i < list.Count; i++)
			{
				// The player's own entry is found by comparing each field's string form with the
				// player name.
				if (string.Equals(list[i].ToString(), PlayerData.instance.Playername))
				{
					itemPlayerLeagueInfo.Set_JsonData(list);
					// The pending reward opens LeagueAccounts with the rating and rank from the
					// player row; the flag is then cleared so it opens only once.
					if (PlayerData.instance.m_canLastLeagueReward)
					{
						var rank = itemPlayerLeagueInfo.Get_Rank;
						var ranking = itemPlayerLeagueInfo.Get_Rating;
						m_goLeagueAccounts.Init(ranking, rank);
						PlayerData.instance.m_canLastLeagueReward = false;
					}
					// The break leaves only the field loop; later entries are still scanned.
					break;
				}
			}
		}
		// The back button becomes usable only once this response arrives.
		m_BackButton.SetActive(true);
		m_goLoading.SetActive(false);
	}

	public void LeaderNearListOpen()
	{
		// Switches the page buttons and LastPage over to the near list.
		mChkNearList = true;
		mPlayerNearTotalPage = Mathf.CeilToInt((float)mPlayerNearListCount / CONSTANT.NUM_PER_PAGE);
		mNearObjList = new List<object>();
		foreach (Dictionary<string, object> item in mPlayerObjList)
		{
			var dic = GetDic(item, "value");
			mNearObjList.Add(dic);
		}
		mCurrentPage = 1;
		// Hides the normal controls, shows the undo button and resets the mark to the player's
		// tier.
		UndoLeagueList(false);
		AddUserItem(FirstPage, LastPage, mNearObjList);
	}

	private void AddUserItem(int _firstPage, int _lastPage, List<object> _list)
	{
		for (int i = 0; i < m_itemLeagueUserInfoList.Count; i++)
		{
			m_itemLeagueUserInfoList[i].Init();
		}
		// An empty list leaves every row cleared.
		if (_list.Count > 0)
		{
			for (int j = _firstPage; j <= _lastPage; j++)
			{
				int index = j % 10;
				m_itemLeagueUserInfoList[index].Set_JsonData(_list[j]);
			}
		}
	}

	private int FirstPage
	{
		get
		{
			mFirstPage = 10 * (mCurrentPage - 1);
			return (int)mFirstPage;
		}
	}

	private int LastPage
	{
		get
		{
			// The last page is taken from whichever list is active. For example, with 20 entries
			// and page 2 as the last page, the range is 10..19.
			int num = (!mChkNearList) ? mTotalPage : mPlayerNearTotalPage;
			if (mCurrentPage == num)
			{
				mLastPage = ((!mChkNearList) ? (mUserListCount - 1) : (mPlayerNearListCount - 1));
			}
			else
			{
				mLastPage = 10 * mCurrentPage - 1;
			}
			return (int)mLastPage;
		}
	}

	public void UndoLeagueList(bool _active)
	{
		// active is the inverse of _active and drives the undo button and the tier mark reset.
		bool active = (!_active) ? true : false;
		sprite_UndoBtn.gameObject.SetActive(active);
		if (active)
		{
			SetTierMark(PlayerData.instance.PVPtier);
		}
		foreach (GameObject Go_Undo in Go_UndoList)
		{
			Go_Undo.gameObject.SetActive(_active);
		}
	}

	public void UndoBack()
	{
		// Restores the normal controls and reruns Init, which sends both requests again and
		// returns to top-list mode.
		UndoLeagueList(true);
		OnDestroy();
		Init();
	}

	public void PageUp_Click()
	{
		if (mCurrentPage != 1)
		{
			mCurrentPage--;
		}
		if (mChkNearList)
		{
			AddUserItem(FirstPage, LastPage, mNearObjList);
		}
		else
		{
			AddUserItem(FirstPage, LastPage, mUserObjList);
		}
	}

	public void PageDown_Click()
	{
		int num = (!mChkNearList) ? mTotalPage : mPlayerNearTotalPage;
		// The page never passes the active list's page count, and the list is redrawn even when
		// the page does not change.
		if (mCurrentPage != num)
		{
			mCurrentPage++;
		}
		if (mChkNearList)
		{
			AddUserItem(FirstPage, LastPage, mNearObjList);
		}
		else
		{
			AddUserItem(FirstPage, LastPage, mUserObjList);
		}
	}

	public void PageRight_Click()
	{
		// Tiers wrap within 1..7; going right from 7 gives 1.
		mLeagueCurrent++;
		if (mLeagueCurrent > 7)
		{
			mLeagueCurrent = 1;
		}
		SelectLeague(mLeagueCurrent);
	}

	public void PageLeft_Click()
	{
		// Going left from 1 gives 7.
		mLeagueCurrent--;
		if (mLeagueCurrent <= 0)
		{
			mLeagueCurrent = 7;
		}
		SelectLeague(mLeagueCurrent);
	}

	private void SelectLeague(int _tier)
	{
		mCurrentPage = 1;
		SetTierMark(_tier);
		// The result arrives through TierTopListCallback, registered in InitVariables.
		Singleton<MDNetwork>.Instance.WebRequestGetLeaderTierTopList(_tier, 1, 50);
	}

	private void SetTierMark(int _index)
	{
		sprite_LeagueMark.spriteName = "tier_" + _index;
	}

	public void OnOpen()
	{
		gameObject.SetActive(true);
	}

	public void OnClose()
	{
		// While a reward is still pending, the whole leaderboard closes; otherwise the parent
		// reopens with its menu.
		if (PlayerData.instance.m_canLastLeagueReward)
		{
			Go_parentLeaderBoard.OnClose();
		}
		else
		{
			Go_parentLeaderBoard.OnOpen();
		}
		gameObject.SetActive(false);
	}

	private object GetDic(Dictionary<string, object> _dic, string key)
	{
		object value = null;
		// TryGetValue leaves value null when the key is missing.
		_dic.TryGetValue(key, out value);
		return value;
	}

	private List<ItemLeagueUserInfo> m_itemLeagueUserInfoList;

	private UISprite sprite_LeagueMark;

	private UISprite sprite_PlayerLeagueMark;

	private LeaderBoard Go_parentLeaderBoard;

	private LeagueAccounts m_goLeagueAccounts;

	private ItemLeagueUserInfo itemPlayerLeagueInfo;

	private List<object> mUserObjList;

	private List<object> mPlayerObjList;

	private List<object> mNearObjList;

	private GameObject m_BackButton;

	private GameObject m_goLoading;

	private int mTotalPage;

	private int mPlayerNearTotalPage;

	private float mFirstPage;

	private float mLastPage;

	private int mCurrentPage;

	private int mUserListCount;

	private int mPlayerNearListCount;

	private int mLeagueCurrent;

	private bool mChkNearList;

	private bool m_bTwoWeeksReward;

	private List<GameObject> Go_UndoList;

	private UISprite sprite_UndoBtn;
}
