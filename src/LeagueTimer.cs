/*
 * Top-bar league widget that shows the player's tier icon and title, a PvP countdown and an entry
 * prompt. Update shows or hides these and the menu's war button depending on LeagueTutorialDone,
 * and on its first pass it caches PlayerData and runs a day-change check. In ButtonShow mode it
 * shows Enter_Obj for 30 seconds once the PvP manager's Seconds reaches 0, then resets the PvP
 * state. OnClick opens the league info page.
 */
using UnityEngine;

public class LeagueTimer : MonoBehaviour {
	public PvPStart pvpStartPage;
	
    public LeagueTier Tier = LeagueTier.tier_1;
	public UISprite Tier_icon;
	public UISprite TierBackGround;

	private float second;
    public UILabel _val;
    public UiShowHideManager _ShowHideMan;

	private float waittime = 30f;

    public LeagueTitle Title;
    public UILabel title_val;

	public LeagueInfo leagueinfoPage;

	public bool bshow = false;
	public UISprite showButton;

    void Start()
    {
        if (!PlayerData.instance.LeagueTutorialDone)
        {
            showButton.gameObject.SetActiveRecursively(false);
        }
        else
        {
            showButton.gameObject.SetActiveRecursively(true);
        }
    }

    void Update()
    {
        // playerdata is null on the first Update, which only caches it and runs RefreshLeagueList;
        // the tier and title display starts on the next frame.
        if (playerdata != null)
        {
            if (PlayerData.instance.LeagueTutorialDone)
            {
                Tier_icon.alpha = 1f;
                title_val.alpha = 1f;
                TierBackGround.alpha = 1f;

                if (m_goWar == null)
                {
                    // The war button is looked up by its scene path once and cached in m_goWar.
                    m_goWar = GameObject.Find("01 - Menu").transform.FindChild("bottom").FindChild("war").gameObject;
                }
                if (m_goWar != null)
                {
                    m_goWar.SetActive(true);
                }

                // The sprite and text are reassigned only when the tier or title changes, not on
                // every frame.
                if ((int)Tier != PlayerData.instance.PVPtier)
                {
                    Tier = (LeagueTier)PlayerData.instance.PVPtier;
                    Tier_icon.spriteName = Tier.ToString();
                }
                if (Title != PlayerData.instance.PVPtitle)
                {
                    Title = PlayerData.instance.PVPtitle;
                    title_val.text = Localization.instance.Get(Title.ToString());
                }
            }
            else//Not Tutorial
            {
                Tier_icon.alpha = 0f;
                title_val.alpha = 0f;
                TierBackGround.alpha = 0f;

                if (m_goWar == null)
                {
                    m_goWar = GameObject.Find("01 - Menu").transform.FindChild("bottom").FindChild("war").gameObject;
                }
                if (m_goWar != null)
                {
                    m_goWar.SetActive(false);
                }
            }
        }
        else
        {
            playerdata = PlayerData.instance;
            RefreshLeagueList();
        }

        if (GameMain.instance.pvpStartType == PvPStartType.ButtonShow)
        {
            // A positive wait_deltatime means the entry window is open, and the countdown label
            // stays blank while it runs.
            if (wait_deltatime > 0)
            {
                wait_deltatime -= Time.deltaTime;

                _val.text = string.Empty;

                // When the 30 second window ends and the start page was not closed for a start,
                // the entry prompt is hidden and the PvP timer, minute warnings and ready flags
                // return to their defaults.
                if (wait_deltatime <= 0f && !pvpStartPage.closeforStart)
                {
                    wait_deltatime = 0;
                    Enter_Obj_bshow = false;
                    Enter_Obj.SetActiveRecursively(false);

                    if (LeagueNoticeBar.instance != null)
                    {
                        LeagueNoticeBar.instance.ReSet();
                    }
                    
                    //pvp끝
                    pvpStartPage.gameObject.SetActiveRecursively(false);
                    
                    //default값으로 바꾸기
                    if (GameMain.instance.bShortLeagueTimer == true)
                        GameMain.instance.GetPVPManager().Seconds = 1f;
                    else
                        GameMain.instance.GetPVPManager().Seconds = 300f;

                    GameMain.instance.GetPVPManager().bevent_2min = false;
                    GameMain.instance.GetPVPManager().bevent_1min = false;

                    PlayerData.instance.redaytoleague = false;
                    GameMain.instance.bPvPStartCalled = false;

                    if (LeagueNoticeBar.instance != null)
                    {
                        LeagueNoticeBar.instance.ReSet();
                    }
                }
            }
            else
            {
                second = GameMain.instance.GetPVPManager().Seconds;
                Rebuild();

                // Seconds at exactly 0 opens the window, and Enter_Obj_bshow stops it from
                // reopening until the reset.
                if (second == 0 && Enter_Obj_bshow==false)
                {
                    wait_deltatime = waittime;
                    Enter_Obj_bshow = true;
                    Enter_Obj.SetActiveRecursively(true);
                }
                else
                {
                    Enter_Obj.SetActiveRecursively(false);
                }
            }
        }
        else
        {
            second = GameMain.instance.GetPVPManager().Seconds;
            Rebuild();
        }
    }

    public void Rebuild()
    {
        // The countdown shows only under five minutes and while PvP is neither stopped nor missing
        // data: 125.7 seconds gives minute 2 and second2 5, shown as "02 : 05".
        if (second < 300f && GameMain.instance.pvpStartType != PvPStartType.STOP 
            && GameMain.instance.pvpStartType != PvPStartType.NO_PVPDATA)
        {
            int minute = (int)(second / 60);
            int second2 = (int)(second % 60);
            _val.text = string.Format("{0:D2} : {1:D2}", minute, second2);
        }
        else
        {
            _val.text = string.Empty;
        }
    }

	public void OnTryEnterPvP()
	{
		pvpStartPage.gameObject.SetActiveRecursively(true);
		pvpStartPage.OnOpen();
	}

	public void OnClick()
	{
		// The page opens only after the league tutorial is done and outside any other tutorial.
		if(PlayerData.instance.LeagueTutorialDone)
		{
			if(!PlayerData.instance.tutorialmode)
			{
				PlayerData.instance.LeagueInfomode = true;
				leagueinfoPage.gameObject.SetActiveRecursively(true);
				leagueinfoPage.OnOpen();
			}
		}
		else
		{
			Debug.Log("Load_MYPvPData is Not Done");
		}
	}

	public void OnGainEffect()
	{
		// The effect prefab is added as a child at the widget's centre with a z of -1.
		EffectObj = NGUITools.AddChild(this.gameObject, Gain_Effect);
		EffectObj.transform.localPosition = new Vector3(0f, 0f, -1f);
	}

	public PlayerData playerdata;
	bool Enter_Obj_bshow = false;
	public GameObject Enter_Obj;

	float wait_deltatime;
	public GameObject EffectObj;
	public GameObject Gain_Effect;
    GameObject m_goWar;
    
    void RefreshLeagueList()
    {
        // The last refresh time is stored in PlayerPrefs under a key for each player name.
        string LastDate = PlayerPrefs.GetString(PlayerData.instance.Playername + "_LASTDATE");
        // A stored value of five characters or fewer counts as no date, and the current time is
        // saved without a refresh.
        if (LastDate.Length > 5)
        {
            System.DateTime past = System.DateTime.Parse(LastDate);
            System.DateTime now = System.DateTime.Now;

            // Calendar dates are compared, so 23:59 on one day and 00:01 on the next count as one
            // day and trigger the list request, a data reload and a newly saved time.
            int oneday = (now.Date - past.Date).Days;
            if (oneday >= 1)
            {
                Singleton<MDNetwork>.Instance.WebRequestGetPVPList();
                PlayerData.instance.Load_MyPvPData_NET();
                PlayerPrefs.SetString(PlayerData.instance.Playername + "_LASTDATE", now.ToString());
            }
        }
        else
        {
            PlayerPrefs.SetString(PlayerData.instance.Playername + "_LASTDATE", System.DateTime.Now.ToString());
        }
    }
}
