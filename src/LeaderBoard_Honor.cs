/*
 * Shows the hall-of-honor list in pages of ten rows. Init gathers the row widgets once, resets
 * paging and the stored entries, registers GetCallbackHallOfHonor with the network singleton and
 * sends the request. The callback turns each response entry into a UserData, counts the pages and
 * draws the first page. The page buttons move mCurrentPage and redraw through FirstPage and
 * LastPage, which convert the page number into a range of entry indexes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LeaderBoard_Honor : MonoBehaviour
{
	public struct UserData
	{
		/// <summary>
		/// rank is the 1-based position in the response, obj is the entry's last item, and totalWin
		/// is the entry's item count.
		/// </summary>
		public int rank;
		public List<object> obj;
		public int totalWin;

		public UserData(int _r, List<object> _o, int _tw)
		{
			rank = _r;
			obj = _o;
			totalWin = _tw;
		}
	}

	private List<ItemHonorUserInfo> m_itemHonorUserInfoList;

	private int mTotalPage;

	private float mFirstPage;

	private float mLastPage;

	private int mCurrentPage;

	private LeaderBoard_Honor m_kLBH;

	public List<UserData> m_userData = new List<UserData>();

	public void Init()
	{
		if (m_kLBH == null)
		{
			m_kLBH = this;
			m_itemHonorUserInfoList = new List<ItemHonorUserInfo>();
			Transform transform = CommonUtil.RecursiveFind(gameObject, "Go_UserList").transform;
			int childCount = transform.childCount;
			// Rows must be named GoUserList0 up to the child count minus one, because each is
			// fetched by that name.
			for (int i = 0; i < childCount; i++)
			{
				ItemHonorUserInfo component = transform.FindChild("GoUserList" + i).GetComponent<ItemHonorUserInfo>();
				m_itemHonorUserInfoList.Add(component);
			}
		}
		mTotalPage = 0;
		mFirstPage = 0f;
		mLastPage = 0f;
		mCurrentPage = 1;
		// Cleared before the request because the callback appends to this list.
		m_userData.Clear();
		Singleton<MDNetwork>.Instance.HallOfHonor = GetCallbackHallOfHonor;
		Singleton<MDNetwork>.Instance.WebRequestGetTopLankerList();
		OnOpen();
	}

	public void GetCallbackHallOfHonor(List<object> _list)
	{
		List<object> list = _list;
		for (int i = 0; i < list.Count; i++)
		{
			List<object> list2 = (List<object>)list[i];
			// Both branches take the entry's last item. For example, an entry of 3 items at
			// position 0 becomes rank 1, obj from item 2, totalWin 3.
			if (list2.Count > 1)
			{
				UserData item = new UserData(i + 1, (List<object>)list2[list2.Count - 1], list2.Count);
				m_userData.Add(item);
			}
			else
			{
				UserData item = new UserData(i + 1, (List<object>)list2[0], list2.Count);
				m_userData.Add(item);
			}
		}
		// The count rounds up, so a partly filled last page still counts as a page.
		mTotalPage = Mathf.CeilToInt((float)m_userData.Count / CONSTANT.NUM_PER_PAGE);
		AddUserItem(FirstPage, LastPage, m_userData);
	}

	private void AddUserItem(int _firstPage, int _lastPage, List<UserData> _list)
	{
		for (int i = 0; i < m_itemHonorUserInfoList.Count; i++)
		{
			// Every row is reset first, so rows past the last entry on a short page stay empty.
			m_itemHonorUserInfoList[i].Init();
		}
		if (_list.Count == 0)
		{
			return;
		}
		Debug.Log("_firstPage =" + _firstPage + ",_lastPage = " + _lastPage);
		for (int j = _firstPage; j <= _lastPage; j++)
		{
			// The row slot is the entry index modulo 10; for example, entry 23 goes to row 3.
			int index = j % 10;
			m_itemHonorUserInfoList[index].SetJsonData(_list[j]);
		}
	}

	private int FirstPage
	{
		get
		{
			// Page 3 starts at entry 20.
			mFirstPage = 10 * (mCurrentPage - 1);
			return (int)mFirstPage;
		}
	}

	private int LastPage
	{
		get
		{
			// On the last page the range ends at the final entry; on other pages it ends at 10 *
			// page - 1, for example 19 on page 2.
			if (mCurrentPage == mTotalPage)
			{
				mLastPage = m_userData.Count - 1;
			}
			else
			{
				mLastPage = 10 * mCurrentPage - 1;
			}
			return (int)mLastPage;
		}
	}

	public void PageUp_Click()
	{
		// The page stays within 1..mTotalPage, and the list is redrawn even when the page does not
		// change.
		if (mCurrentPage != 1)
		{
			mCurrentPage--;
		}
		AddUserItem(FirstPage, LastPage, m_userData);
	}

	public void PageDown_Click()
	{
		if (mCurrentPage < mTotalPage)
		{
			mCurrentPage++;
		}
		AddUserItem(FirstPage, LastPage, m_userData);
	}

	public void OnOpen()
	{
		gameObject.SetActive(true);
	}

	public void OnClose()
	{
		gameObject.SetActive(false);
	}
}
