using System;
using System.Collections.Generic;
using UnityEngine;

// Token: 0x0200018A RID: 394
public class LeaderBoard_League : MonoBehaviour
{
	// Token: 0x06001162 RID: 4450 RVA: 0x0009014C File Offset: 0x0008E54C
	public void Init()
	{
		// Opens before InitUI so that lookups on this object's own children find them active.
		OnOpen();
		InitUI();
		InitVariables();
	}

	// Token: 0x06001163 RID: 4451 RVA: 0x0009015D File Offset: 0x0008E55D
	private void InitUI()
	{
		if (m_goLeagueAccounts == null)
		{
			// LeagueAccounts is a sibling under the same parent, not a child.
			m_goLeagueAccounts = transform.parent.FindChild("LeagueAccounts").GetComponent<LeagueAccounts>();
		}
		if (m_BackButton == null)
		{
			m_BackButton = transform.FindChild("Btn_Back").gameObject;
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
		// These objects are hidden together while the near-player list is shown, and shown again
		// on undo.
		if (Go_UndoList == null)
		{
			Go_UndoList = new List<GameObject>();
			Transform transform2 = transform;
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

	// Token: 0x06001164 RID: 4452 RVA: 0x000903D8 File Offset: 0x0008E7D8
	private void InitVariables()
	{
		// Each callback is assigned before its request; the top list covers ranks 1 to 50 of the
		// player's own tier and the near list holds 20 players.
		Singleton<MDNetwork>.Instance.TierTopList = TierTopListCallback;
		Singleton<MDNetwork>.Instance.WebRequestGetLeaderTierTopList(PlayerData.instance.PVPtier, 1, 50);
		Singleton<MDNetwork>.Instance.NearList = LeaderNearListCallback;
		Singleton<MDNetwork>.Instance.WebRequestGetLeaderNearList(PlayerData.instance.Playername, 20);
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
		UndoLeagueList(true);
		SelectLeague(mLeagueCurrent);
	}

	// Token: 0x06001165 RID: 4453 RVA: 0x000095B5 File Offset: 0x000079B5
	public void OnDestroy()
	{

	}

	// Token: 0x06001166 RID: 4454 RVA: 0x000904B8 File Offset: 0x0008E8B8
	private void TierTopListCallback(List<object> _list)
	{
		mUserListCount = _list.Count;
		// Ten rows per page; e.g. 50 players give 5 pages.
		mTotalPage = Mathf.CeilToInt((float)mUserListCount / CONSTANT.NUM_PER_PAGE);
		mUserObjList = new List<object>();
		foreach (Dictionary<string, object> item in _list)
		{
			var dic = GetDic(item, "value");
			mUserObjList.Add(dic);
		}
		AddUserItem(FirstPage, LastPage, mUserObjList);
	}

	// Token: 0x06001167 RID: 4455 RVA: 0x00090578 File Offset: 0x0008E978
	private void LeaderNearListCallback(List<object> _list)
	{
		mPlayerNearListCount = _list.Count;
		// The raw list is kept so LeaderNearListOpen can rebuild its rows later without another
		// request.
		mPlayerObjList = _list;
		foreach (Dictionary<string, object> item in _list)
		{
			var dic = GetDic(item, "value");
			var list = dic as List<object>;
			for (int i = 0; i < list.Count; i++)
			{
				// The player's own row is found by exact name match inside each entry's value
				// list.
				if (string.Equals(list[i].ToString(), PlayerData.instance.Playername))
				{
					itemPlayerLeagueInfo.Set_JsonData(list);
					// The end-of-season reward panel opens at most once, because the flag is
					// cleared right after it opens.
					if (PlayerData.instance.m_canLastLeagueReward)
					{
						var rank = itemPlayerLeagueInfo.Get_Rank;
						var ranking = itemPlayerLeagueInfo.Get_Rating;
						m_goLeagueAccounts.Init(ranking, rank);
						PlayerData.instance.m_canLastLeagueReward = false;
					}
					break;
				}
			}
		}
		// The back button is hidden until the near list arrives, which keeps the player on this
		// panel until then.
		m_BackButton.SetActive(true);
		m_goLoading.SetActive(false);
	}

	// Token: 0x06001168 RID: 4456 RVA: 0x00090690 File Offset: 0x0008EA90
	public void LeaderNearListOpen()
	{
		// Switches paging to the near list; LastPage and the page buttons follow this flag.
		mChkNearList = true;
		mPlayerNearTotalPage = Mathf.CeilToInt((float)mPlayerNearListCount / CONSTANT.NUM_PER_PAGE);
		mNearObjList = new List<object>();
		foreach (Dictionary<string, object> item in mPlayerObjList)
		{
			var dic = GetDic(item, "value");
			mNearObjList.Add(dic);
		}
		mCurrentPage = 1;
		UndoLeagueList(false);
		AddUserItem(FirstPage, LastPage, mNearObjList);
	}

	// Token: 0x06001169 RID: 4457 RVA: 0x00090734 File Offset: 0x0008EB34
	private void AddUserItem(int _firstPage, int _lastPage, List<object> _list)
	{
		for (int i = 0; i < m_itemLeagueUserInfoList.Count; i++)
		{
			m_itemLeagueUserInfoList[i].Init();
		}
		if (_list.Count > 0)
		{
			for (int j = _firstPage; j <= _lastPage; j++)
			{
				int index = j % 10;
				m_itemLeagueUserInfoList[index].Set_JsonData(_list[j]);
			}
		}
	}

	// Token: 0x170003BF RID: 959
	// (get) Token: 0x0600116A RID: 4458 RVA: 0x0009078C File Offset: 0x0008EB8C
	private int FirstPage
	{
		get
		{
			mFirstPage = 10 * (mCurrentPage - 1);
			return (int)mFirstPage;
		}
	}

	// Token: 0x170003C0 RID: 960
	// (get) Token: 0x0600116B RID: 4459 RVA: 0x000907B0 File Offset: 0x0008EBB0
	private int LastPage
	{
		get
		{
			// The page count and item count both depend on which list is shown, top list or near
			// list.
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

	// Token: 0x0600116C RID: 4460 RVA: 0x0009080C File Offset: 0x0008EC0C
	public void UndoLeagueList(bool _active)
	{
		// Undo button visibility is the opposite of the main controls; showing it resets the mark
		// to the player's own tier.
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

	// Token: 0x0600116D RID: 4461 RVA: 0x000908A0 File Offset: 0x0008ECA0
	public void UndoBack()
	{
		UndoLeagueList(true);
		OnDestroy();
		// Going back reruns Init, which makes both network requests again.
		Init();
	}

	// Token: 0x0600116E RID: 4462 RVA: 0x000908B0 File Offset: 0x0008ECB0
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

	// Token: 0x0600116F RID: 4463 RVA: 0x00090900 File Offset: 0x0008ED00
	public void PageDown_Click()
	{
		int num = (!mChkNearList) ? mTotalPage : mPlayerNearTotalPage;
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

	// Token: 0x06001170 RID: 4464 RVA: 0x0009095E File Offset: 0x0008ED5E
	public void PageRight_Click()
	{
		mLeagueCurrent++;
		// Leagues wrap around within 1 to 7 in both directions.
		if (mLeagueCurrent > 7)
		{
			mLeagueCurrent = 1;
		}
		SelectLeague(mLeagueCurrent);
	}

	// Token: 0x06001171 RID: 4465 RVA: 0x0009097D File Offset: 0x0008ED7D
	public void PageLeft_Click()
	{
		mLeagueCurrent--;
		if (mLeagueCurrent <= 0)
		{
			mLeagueCurrent = 7;
		}
		SelectLeague(mLeagueCurrent);
	}

	// Token: 0x06001172 RID: 4466 RVA: 0x0009099F File Offset: 0x0008ED9F
	private void SelectLeague(int _tier)
	{
		// Each league change returns to page 1 and requests ranks 1 to 50 for that tier.
		mCurrentPage = 1;
		SetTierMark(_tier);
		Singleton<MDNetwork>.Instance.WebRequestGetLeaderTierTopList(_tier, 1, 50);
	}

	// Token: 0x06001173 RID: 4467 RVA: 0x000909BE File Offset: 0x0008EDBE
	private void SetTierMark(int _index)
	{
		sprite_LeagueMark.spriteName = "tier_" + _index;
	}

	// Token: 0x06001174 RID: 4468 RVA: 0x000909DB File Offset: 0x0008EDDB
	public void OnOpen()
	{
		gameObject.SetActive(true);
	}

	// Token: 0x06001175 RID: 4469 RVA: 0x000909EF File Offset: 0x0008EDEF
	public void OnClose()
	{
		// While a last-season reward is pending the whole leaderboard closes, so the reward panel
		// is not hidden behind the menu.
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

	// Token: 0x06001176 RID: 4470 RVA: 0x00090A1C File Offset: 0x0008EE1C
	private object GetDic(Dictionary<string, object> _dic, string key)
	{
		// Returns null when the key is absent, which callers then use as a list.
		object value = null;
		_dic.TryGetValue(key, out value);
		return value;
	}

	// Token: 0x04000B4D RID: 2893
	private List<ItemLeagueUserInfo> m_itemLeagueUserInfoList;

	// Token: 0x04000B4E RID: 2894
	private UISprite sprite_LeagueMark;

	// Token: 0x04000B4F RID: 2895
	private UISprite sprite_PlayerLeagueMark;

	// Token: 0x04000B50 RID: 2896
	private LeaderBoard Go_parentLeaderBoard;

	// Token: 0x04000B51 RID: 2897
	private LeagueAccounts m_goLeagueAccounts;

	// Token: 0x04000B52 RID: 2898
	private ItemLeagueUserInfo itemPlayerLeagueInfo;

	// Token: 0x04000B53 RID: 2899
	private List<object> mUserObjList;

	// Token: 0x04000B54 RID: 2900
	private List<object> mPlayerObjList;

	// Token: 0x04000B55 RID: 2901
	private List<object> mNearObjList;

	// Token: 0x04000B56 RID: 2902
	private GameObject m_BackButton;

	// Token: 0x04000B57 RID: 2903
	private GameObject m_goLoading;

	// Token: 0x04000B58 RID: 2904
	private int mTotalPage;

	// Token: 0x04000B59 RID: 2905
	private int mPlayerNearTotalPage;

	// Token: 0x04000B5A RID: 2906
	private float mFirstPage;

	// Token: 0x04000B5B RID: 2907
	private float mLastPage;

	// Token: 0x04000B5C RID: 2908
	private int mCurrentPage;

	// Token: 0x04000B5D RID: 2909
	private int mUserListCount;

	// Token: 0x04000B5E RID: 2910
	private int mPlayerNearListCount;

	// Token: 0x04000B5F RID: 2911
	private int mLeagueCurrent;

	// Token: 0x04000B60 RID: 2912
	private bool mChkNearList;

	// Token: 0x04000B61 RID: 2913
	private bool m_bTwoWeeksReward;

	// Token: 0x04000B62 RID: 2914
	private List<GameObject> Go_UndoList;

	// Token: 0x04000B63 RID: 2915
	private UISprite sprite_UndoBtn;
}
