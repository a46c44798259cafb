/*
 * Controls the friend panel: it holds the friend sub-panels and an invite-code page, switches
 * which one is shown, tints the four tab sprites, and shows or hides the invite and gift badges.
 * OnOpen starts with the current list and the search tab shown and chat closed. OnClose shuts
 * every sub-panel, hides the panel and reopens chat. Each tab switch is gated by CanSwitchTab, so
 * the tab cannot change while a sub-panel has ready_sendRequest false. Badge state arrives later
 * through MDNetwork events, which are attached in Awake and detached in OnDestroy.
 */
using UnityEngine;

public class FriendManagement : MonoBehaviour,IpanelDepthManager
{
	/// <summary>
	/// Returns the friend cap m_iMaxCount (20), not the number of friends currently held.
	/// </summary>
	public int FriendCount{get{return m_iMaxCount;}}

	
	/// <summary>
	/// Sub-panels driven by the tab methods below; each is shown or hidden through its own OnOpen
	/// and OnClose.
	/// </summary>
	public FriendCurrentList CurrentList;
	public FriendCurrentInfo CurrentInfo;
	public FriendSearch SearchInfo;
	public FriendGiftList GiftList;
	public FriendInviteList InviteList;
	public InviteCode InviteCodePage;

	public UISprite info_Tab;
	public UISprite search_Tab;
	public UISprite inviteList_Tab;
	public UISprite giftList_Tab;

	public AudioClip FriendClick_Sound;

	/// <summary>
	/// Badges whose alpha, 1 or 0, shows whether invites or gifts are waiting; the network
	/// callbacks below set them.
	/// </summary>
	public UISprite inviteList_Notice;
	public UISprite giftList_Notice;

	public MainIconFriend Friendbutton;

	/// <summary>
	/// Tints for the selected and unselected tab; both default to white, so the tabs look the same
	/// until other colours are assigned.
	/// </summary>
	public Color TabColor_ON = Color.white;
	public Color TabColor_OFF = Color.white;

	/// <summary>
	/// Popup used by IsAcceptFriend for a limit message; it needs a child named text_desc that
	/// carries a UILabel.
	/// </summary>
	public GameObject m_kNotice;

	/// <summary>
	/// Friend cap checked by IsAcceptFriend and exposed by FriendCount.
	/// </summary>
	private int m_iMaxCount = 20;

	public void Awake()
	{
		// Network results come back as events, so the badge handlers are attached here and
		// detached again in OnDestroy.
		Singleton<MDNetwork>.Instance.Check_FriendInvite_LoadPass 
			+= new MDNetwork.Callback_Check_FriendInvite_Load(this.Check_FriendInvite);
		
		Singleton<MDNetwork>.Instance.Check_FriendGift_LoadPass 
			+= new MDNetwork.Callback_Check_FriendGift_Load(this.Check_FriendGift);
	}

    private void OnDestroy()
    { 
		// The singleton can already be gone during teardown, so unsubscribing is skipped in that
		// case.
		if (Singleton<MDNetwork>.Instance == null)
		{
			return;
		}
		// Removing a newly built delegate works because delegate equality compares target and
		// method.
		Singleton<MDNetwork>.Instance.Check_FriendInvite_LoadPass 
			-= new MDNetwork.Callback_Check_FriendInvite_Load(this.Check_FriendInvite);
		
		Singleton<MDNetwork>.Instance.Check_FriendGift_LoadPass 
			-= new MDNetwork.Callback_Check_FriendGift_Load(this.Check_FriendGift);
    }

	/// <summary>
	/// Shows the invite badge at alpha 1 when the server reports pending invites, and hides it at
	/// alpha 0 otherwise.
	/// </summary>
	public void Check_FriendInvite(bool _isInvite)
	{
		if( _isInvite )
		{
			inviteList_Notice.alpha = 1.0f;
		}
		else
		{
			inviteList_Notice.alpha = 0.0f;
		}
	}

	/// <summary>
	/// Same as Check_FriendInvite, for the gift badge.
	/// </summary>
	public void Check_FriendGift(bool _isGift)
	{
		if( _isGift )
		{
			giftList_Notice.alpha = 1.0f;
		}
		else
		{
			giftList_Notice.alpha = 0.0f;
		}
	}
	
	/// <summary>
	/// Asks the server for both badge states; the answers arrive later through Check_FriendInvite
	/// and Check_FriendGift.
	/// </summary>
	public void WebRequest_FriendNotice()
	{
		Singleton<MDNetwork>.Instance.WebRequestHaveInvites();
		Singleton<MDNetwork>.Instance.WebRequestHaveGifts();
	}

	/// <summary>
	/// True only when the info, search, gift and invite sub-panels all have ready_sendRequest set;
	/// unlike CanClose, CurrentList is not checked.
	/// </summary>
	public bool CanSwitchTab()
	{
		if( CurrentInfo.ready_sendRequest && 
		    SearchInfo.ready_sendRequest && 
		   GiftList.ready_sendRequest && 
		   InviteList.ready_sendRequest )
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Like CanSwitchTab, but CurrentList must also be ready.
	/// </summary>
	public bool CanClose()
	{
		if( CurrentInfo.ready_sendRequest && 
		    SearchInfo.ready_sendRequest && 
		   GiftList.ready_sendRequest && 
		   InviteList.ready_sendRequest &&
		   CurrentList.ready_sendRequest)
		{
			return true;
		}
		return false;
	}
	
	public void OnOpen()
	{
		// This flag stays true until OnClose clears it.
		PlayerData.instance.FriendManagermode = true;

		// Both badges are hidden before the request goes out, so stale state is not shown while
		// the reply is pending.
		inviteList_Notice.alpha = 0.0f;
		giftList_Notice.alpha = 0.0f;
		
		WebRequest_FriendNotice();
		
		// CurrentList is activated before its OnOpen runs; chat is closed while the panel is open
		// and is reopened in OnClose.
		CurrentList.gameObject.SetActiveRecursively(true);
		CurrentList.OnOpen();
		ChatSystem.instance.OnClose();
		
		// The search page is the default on open: the other pages are closed, and the tab colours
		// below match that choice.
		CurrentInfo.OnClose();
		SearchInfo.OnOpen();
		GiftList.OnClose();
		InviteList.OnClose();
		InviteCodePage.OnClose();

		// Hides any limit notice left over from an earlier visit.
		NoticeClose();

		info_Tab.color = TabColor_OFF;
		search_Tab.color = TabColor_ON;
		inviteList_Tab.color = TabColor_OFF;
		giftList_Tab.color = TabColor_OFF;
	}

	/// <summary>
	/// Opens the info page for the given friend; the whole call, sound included, is ignored while
	/// CanSwitchTab is false.
	/// </summary>
	public void OnCurrentInfo(FriendData _FriendData)
	{
		if( CanSwitchTab() )
		{
			if(SoundManager.instance != null)
			{
				SoundManager.instance.PlaySEAudioProcess(FriendClick_Sound);
			}
			
			// The page is activated before OnOpen, and OnSet then hands over the friend to
			// display.
			CurrentInfo.gameObject.SetActiveRecursively(true);
			CurrentInfo.OnOpen();
			CurrentInfo.OnSet(_FriendData);

			SearchInfo.OnClose();
			GiftList.OnClose();
			InviteList.OnClose();
			InviteCodePage.OnClose();

			info_Tab.color = TabColor_ON;
			search_Tab.color = TabColor_OFF;
			inviteList_Tab.color = TabColor_OFF;
			giftList_Tab.color = TabColor_OFF;
		}
	}

	/// <summary>
	/// Reopens the info page with the data it already holds; Rebuild takes the place of OnSet, so
	/// no friend is passed in.
	/// </summary>
	public void OnCurrentInfo_PrevData()
	{
		if( CanSwitchTab() )
		{
			if(SoundManager.instance != null)
			{
				SoundManager.instance.PlaySEAudioProcess(FriendClick_Sound);
			}
			
			CurrentInfo.gameObject.SetActiveRecursively(true);
			CurrentInfo.OnOpen();
			CurrentInfo.Rebuild();

			SearchInfo.OnClose();
			GiftList.OnClose();
			InviteList.OnClose();
			InviteCodePage.OnClose();
			
			info_Tab.color = TabColor_ON;
			search_Tab.color = TabColor_OFF;
			inviteList_Tab.color = TabColor_OFF;
			giftList_Tab.color = TabColor_OFF;
		}
	}

	/// <summary>
	/// The tab methods share one pattern: gate on CanSwitchTab, play the click sound if a
	/// SoundManager exists, close the other pages, activate and open the chosen page, and tint only
	/// its tab ON.
	/// </summary>
	public void OnSearch()
	{
		if( CanSwitchTab() )
		{
			if(SoundManager.instance != null)
			{
				SoundManager.instance.PlaySEAudioProcess(FriendClick_Sound);
			}
			CurrentInfo.OnClose();
			
			SearchInfo.gameObject.SetActiveRecursively(true);
			SearchInfo.OnOpen();
			GiftList.OnClose();
			InviteList.OnClose();
			InviteCodePage.OnClose();
			
			info_Tab.color = TabColor_OFF;
			search_Tab.color = TabColor_ON;
			inviteList_Tab.color = TabColor_OFF;
			giftList_Tab.color = TabColor_OFF;
		}
	}

	public void OnInviteList()
	{
		if( CanSwitchTab() )
		{
			if(SoundManager.instance != null)
			{
				SoundManager.instance.PlaySEAudioProcess(FriendClick_Sound);
			}
			CurrentInfo.OnClose();
			SearchInfo.OnClose();
			GiftList.OnClose();
			
			InviteList.gameObject.SetActiveRecursively(true);
			InviteList.OnOpen();
			InviteCodePage.OnClose();
			
			info_Tab.color = TabColor_OFF;
			search_Tab.color = TabColor_OFF;
			inviteList_Tab.color = TabColor_ON;
			giftList_Tab.color = TabColor_OFF;
		}
	}

	public void OnGiftList()
	{
		if( CanSwitchTab() )
		{
			if(SoundManager.instance != null)
			{
				SoundManager.instance.PlaySEAudioProcess(FriendClick_Sound);
			}

			CurrentInfo.OnClose();
			SearchInfo.OnClose();
			
			GiftList.gameObject.SetActiveRecursively(true);
			GiftList.OnOpen();
			InviteList.OnClose();
			InviteCodePage.OnClose();
			
			info_Tab.color = TabColor_OFF;
			search_Tab.color = TabColor_OFF;
			inviteList_Tab.color = TabColor_OFF;
			giftList_Tab.color = TabColor_ON;
		}
	}

	/// <summary>
	/// Unlike the other tabs, this plays no click sound and leaves the tab tints as they were.
	/// </summary>
	public void OnInviteCode()
	{
		// The invite-code tab opens the InviteCode page in place of the other tabs.
		if( CanSwitchTab() )
		{
			CurrentInfo.OnClose();
			SearchInfo.OnClose();
			GiftList.OnClose();
			InviteList.OnClose();

			InviteCodePage.gameObject.SetActiveRecursively(true);
			InviteCodePage.OnOpen();
		}
	}
	
	/// <summary>
	/// Runs CurrentList.OnOpen again to refresh the friend list without reopening the panel.
	/// </summary>
	public void CurrentFriendList_Change()
	{
		CurrentList.OnOpen();
	}
	
	public void OnCloseSendMessageBackButton()
	{
		OnClose();
	}
	
	/// <summary>
	/// Closes every page including CurrentList, clears FriendManagermode, deactivates the whole
	/// panel and reopens chat; CanClose is not consulted here.
	/// </summary>
	public void OnClose()
	{
		CurrentList.OnClose();
		CurrentInfo.OnClose();
		SearchInfo.OnClose();
		GiftList.OnClose();
		InviteList.OnClose();
		NoticeClose();
		InviteCodePage.OnClose();
		
		PlayerData.instance.FriendManagermode = false;
		gameObject.SetActiveRecursively(false);
		ChatSystem.instance.OnOpen();

	}

	/// <summary>
	/// Returns true while iCount is below the cap. At or above the cap it shows the notice with the
	/// localized text for strKey and returns false; for example, 19 friends passes and 20 opens the
	/// notice.
	/// </summary>
	public bool IsAcceptFriend( int iCount , string strKey)
	{
		if(iCount < m_iMaxCount)
		{
			return true;
		}

		UILabel label = m_kNotice.transform.Find("text_desc").GetComponent<UILabel>();
		label.text = Localization.instance.Get(strKey);

		m_kNotice.SetActive(true);

		return false;
	}

	public void NoticeClose()
	{
		m_kNotice.SetActive(false);
	}

	/// <summary>
	/// A back press dismisses the child named Notice if it is active; otherwise it closes the whole
	/// panel.
	/// </summary>
	public void CloseOrBack_SendMessage()
	{
		if(transform.FindChild("Notice").gameObject.activeSelf == true)
		{
			NoticeClose();
		}
		else
		{
			OnClose();
		}
	}

	public GameObject GetGameobject()
	{
		return gameObject;
	}
}
