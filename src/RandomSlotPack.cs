/*
 * Shows the units drawn by a random slot search, lets the player page through them, and stores the
 * selected unit in the player's data. Res_RunSlot receives the draw and calls Rebuild, which fills
 * the labels from resultChar[currentidx]. OnEnable starts the OnBuy coroutine, which waits one
 * second and then reads _selectChar, so Res_RunSlot must have run by then. OnBuy records
 * collection and achievement progress and then saves the unit through Check_LeftReadySlot into a
 * party ready slot or a have slot. canCloseButtonClick stays false until that save finishes and
 * blocks closing until then. tryClose and tryRetry tell Confirm_Yes and Confirm_No which dialog
 * the player answered.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Implements IpanelDepthManager, so a close or back request reaches CloseOrBack_SendMessage rather
/// than OnClose directly.
/// </summary>
public class RandomSlotPack : MonoBehaviour , IpanelDepthManager 
{
	public SearchUnit serchunit;	
	public Warning warningPage;
	public AddUnitResult resultpage;
	public PersonaPage charinfoPage;
    public RandomSlotPackManager RandomSlotPackMan;
    public UseConfirm useConfirmPage;
    public Confirm confirmPage;

	/// <summary>
	/// Set only by Rebuild from resultChar[currentidx]; OnBuy and both store methods copy this
	/// unit, so it is whichever result is shown when OnBuy's wait ends.
	/// </summary>
	public CharactorUI _selectChar;

	/// <summary>
	/// Res_RunSlot replaces this with a new list built from its argument; paging and Rebuild index
	/// into it.
	/// </summary>
	public List<CharactorUI> resultChar = new List<CharactorUI>();
	/// <summary>
	/// PageUp and PageDown keep this between 0 and resultChar.Count - 1; Res_RunSlot resets it to
	/// 0.
	/// </summary>
	public int currentidx;

	public CanClassComboUIManager CanClassComboUIMan;
	//캐릭터 정보

	public UISprite _SetUnit_ID;
	public UILabel _SetUnit_Name;
	public UILabel _SetUnit_Level;
	public UILabel _SetUnit_salary;
    public UILabel _SetUnit_rarity_label;
    public UILabel _SetUnit_tag_label;
    public UISprite _SetUnit_rarity;
	public UISprite _SetUnit_tag;

	public UILabel _SetUnit_HP;
	public UILabel _SetUnit_ATK;
	public UILabel _SetUnit_DEF;
	public UILabel _SetUnit_ATKSPEED;
	public UILabel _SetUnit_MOVESPEED;
	
	public UILabel _SetUnit_Diligence;
	public UILabel _SetUnit_Intelligence;
	public UILabel _SetUnit_Physical;
	public UILabel _SetUnit_Courage;

	public InventoryManager Unit_invenMan;
	public SkillInventoryManager Unit_SkillinvenMan;
	public UnitInfo_ObjManager Unit_ObjMan;

	/// <summary>
	/// Bonus totals from _selectChar's equipped items. Rebuild zeroes and recomputes them on every
	/// call; only the VITAL, ATK and DEF totals reach a label.
	/// </summary>
	public float Item_VITAL = 0;
	public float Item_ATK = 0;
	public float Item_DEF = 0;
	public float Item_ATKSPEED = 0;
	public float Item_MOVESPEED = 0;
	//캐릭터 정보

	public UISprite buybutton;	

	public UILabel classname;
    /// <summary>
    /// These four values come from Res_RunSlot and are reused by OnRetry and Confirm_Yes to price a
    /// repeat draw.
    /// </summary>
    public SearchID selectModeID;
    public SearchPlaceID selectPlaceID;
    public Buytype selectBuytype;
    public int selectPrice;
    /// <summary>
    /// Flags for the open dialog: TryClose sets only tryClose, OnRetry sets only tryRetry, and
    /// Res_RunSlot clears both.
    /// </summary>
    private bool tryClose = false;
    private bool tryRetry = false;
    public GameObject PageUp_Obj;
    public GameObject PageDown_Obj;

    public AudioClip OpenUnitInfoClick_Sound;
    public AudioClip OpenUnitInfoClickArrow_Sound;
    public AudioClip Found_Sound;
    public AudioClip Found_Good_Sound; // 레어
    public AudioClip Found_VeryGood_Sound; // 히어로

    /// <summary>
    /// Child effect objects looked up in Awake; Res_RunSlot turns on the one that matches the first
    /// result's rarity.
    /// </summary>
    private GameObject m_kEliteEffect;
    private GameObject m_kHeroEffect;
    /// <summary>
    /// OnEnable sets this to false, and Store_ReadySlot or Store_HaveSlot sets it to true as their
    /// last step. Until then the back request does nothing and Confirm_Yes is deferred.
    /// </summary>
    private bool canCloseButtonClick;
    public AudioClip Spin_Sound;
	/// <summary>
	/// Written by Can_UseReadySlot: the party index and name for a ready-slot save, or -1 and empty
	/// when no party slot can be used.
	/// </summary>
	public string addpartyname = string.Empty;
	public int partyidx = -1;
    
    /// <summary>
    /// Ignores close and back requests until the drawn unit has been stored.
    /// </summary>
    void IpanelDepthManager.CloseOrBack_SendMessage()
    {
        if (canCloseButtonClick)
            OnClose();
    }
    
	public void Awake()
	{
        currentidx = 0;
        // FindChild needs children with these exact names; OnEnable, OnClose and Res_RunSlot use
        // both effects without a null check.
        m_kEliteEffect = transform.FindChild("Find Elite").gameObject;
        m_kHeroEffect = transform.FindChild("Find Hero").gameObject;
	}

	// Update is called once per frame
	public void Update () 
	{
	
	}

    private void OnEnable()
    {
        var menu = SceneManager.Instance.GetScene<SceneInGame>().GetUIMenu().GetComponent<Main>();
        menu.DisableIconByMachine(true);
        // Each opening resets the gate, so closing waits for this opening's OnBuy to store its
        // unit.
        canCloseButtonClick = false;

        m_kEliteEffect.SetActiveRecursively(false);
        m_kHeroEffect.SetActiveRecursively(false);

        // One OnBuy starts per enable, so each time the panel opens, one unit is recorded and
        // stored.
        StartCoroutine(OnBuy());
    }

    /// <summary>
    /// Moves to the next result and sets the arrows. Example with 3 results: at index 1 it shows
    /// both arrows, moves to 2, then hides the up arrow because 2 equals Count - 1. At the last
    /// index it stays there.
    /// </summary>
    public void PageUp()
    {
        if (SoundManager.instance != null)
            SoundManager.instance.PlaySEAudioProcess(OpenUnitInfoClickArrow_Sound, false);

        if(currentidx < resultChar.Count-1)
        {
            currentidx++;
			PageDown_Obj.SetActiveRecursively(true);
			PageUp_Obj.SetActiveRecursively(true);
        }
        else
        {
            currentidx = resultChar.Count - 1;
        }

		if(currentidx == resultChar.Count-1)
		{
			PageUp_Obj.SetActiveRecursively(false);
		}

        Rebuild();
    }

    /// <summary>
    /// Mirrors PageUp. Example: at index 1 it shows both arrows, moves to 0, then hides the down
    /// arrow; at 0 it stays at 0.
    /// </summary>
    public void PageDown()
    {
        if (SoundManager.instance != null)
            SoundManager.instance.PlaySEAudioProcess(OpenUnitInfoClickArrow_Sound, false);

        if (currentidx > 0)
        {
            currentidx--;
			PageUp_Obj.SetActiveRecursively(true);
			PageDown_Obj.SetActiveRecursively(true);
        }
        else
        {
            currentidx = 0;
        }

		if(currentidx == 0)
		{
			PageDown_Obj.SetActiveRecursively(false);
		}

        Rebuild();
    }

    /// <summary>
    /// Opens the close confirmation; Confirm_Yes and Confirm_No act on it because tryClose is set
    /// and tryRetry is cleared here.
    /// </summary>
    public void TryClose()
    {
        tryClose = true;
        tryRetry = false;
        confirmPage.gameObject.SetActiveRecursively(true);
        confirmPage.Set("title_close_randomslotpack", "message_close_randomslotpack");
        confirmPage._target = this.transform;
    }

    /// <summary>
    /// Full close: finishes tutorial step 7 if it is pending, stops sound effects, hides the
    /// effects and unit display, and clears RandomSlotmode before deactivating the panel.
    /// </summary>
    public void OnClose()
    {
        // While Event_2's tutorial index is 7, step 7's data is loaded and OnOk is called to move
        // the tutorial forward. The TutorialDB component is looked up by object name only when it
        // is not cached yet.
        if(PlayerData.instance.tutorial_doneIdx[(int)TutorialType.Event_2] == 7)
        {
            if(PlayerData.instance.tutorialDB == null)
            {
                PlayerData.instance.tutorialDB = GameObject.Find("TutorialDB").GetComponent<TutorialDB>();
            }
            
            TutorialManager.instance.currentTutorialData = PlayerData.instance.tutorialDB.GetTutorialData(TutorialType.Event_2, 7); //튜토리얼 강제 진행
            TutorialManager.instance.OnOk();
        }

        if (SoundManager.instance != null)
            SoundManager.instance.StopSEAudio();

        m_kEliteEffect.SetActiveRecursively(false);
        m_kHeroEffect.SetActiveRecursively(false);

        Unit_ObjMan.OnClose();

        PlayerData.instance.RandomSlotmode = false;
        gameObject.SetActiveRecursively(false);
    }

    /// <summary>
    /// Close used by Apply_Item before a repeat draw. It leaves RandomSlotmode true and skips the
    /// tutorial check and the sound stop that OnClose performs.
    /// </summary>
    public void OnReTryClose()
    {
        m_kEliteEffect.SetActiveRecursively(false);
        m_kHeroEffect.SetActiveRecursively(false);

        Unit_ObjMan.OnClose();

        PlayerData.instance.RandomSlotmode = true;
        gameObject.SetActiveRecursively(false);
    }

    /// <summary>
    /// Entry point for a finished draw. resultlist must hold at least one unit, because element 0
    /// is read at once. Rarity is compared as an int, so Hero and anything ranked above it gets the
    /// hero effect. Elite and anything ranked below Hero gets the elite effect, and lower rarities
    /// get only the plain sound.
    /// </summary>
    public void Res_RunSlot(List<CharactorUI> resultlist, SearchID _selectModeID, SearchPlaceID _selectPlaceID, Buytype _selectBuytype, int _selectPrice)
	{
        if ((int)resultlist[0].rarity >= (int)Rarity.Hero)
        {
            m_kHeroEffect.SetActiveRecursively(true);

            if (SoundManager.instance != null)
                SoundManager.instance.PlaySEAudioProcess(Found_VeryGood_Sound, true);
        }
        else if((int)resultlist[0].rarity >= (int)Rarity.Elite)
        {
            m_kEliteEffect.SetActiveRecursively(true);

            if (SoundManager.instance != null)
                SoundManager.instance.PlaySEAudioProcess(Found_Good_Sound, true);
        }
        else
        {
            if (SoundManager.instance != null)
                SoundManager.instance.PlaySEAudioProcess(Found_Sound, false);
        }

        tryClose = false;
        tryRetry = false;

        selectModeID = _selectModeID;
        selectPlaceID = _selectPlaceID;
        selectBuytype = _selectBuytype;
        selectPrice = _selectPrice;

        GameObject Stage = SceneManager.Instance.GetScene("InGame Root");
        StageManager Stagemanager = Stage.transform.Find("00 - Table/StageManager").GetComponent<StageManager>();
        // Calls Set_CurrentStageZoom on the StageManager found at a fixed path under the "InGame
        // Root" scene object.
        Stagemanager.Set_CurrentStageZoom();

        currentidx= 0;

        resultChar.Clear();
        // Paging works on this copy of the results, not on the caller's list.
        resultChar = new List<CharactorUI>(resultlist);

        Rebuild();

		// currentidx is always 0 at this point, so the down arrow is always hidden; the up arrow
		// is hidden only when there is a single result.
		if(currentidx == 0)
		{
			PageDown_Obj.SetActiveRecursively(false);
		}

		if(resultlist.Count == 1)
		{
			PageUp_Obj.SetActiveRecursively(false);
		}

        // While Event_2's tutorial index is 6, showing the results moves the tutorial on through
        // step 6's data, in the same way OnClose does for step 7.
        if(PlayerData.instance.tutorial_doneIdx[(int)TutorialType.Event_2] == 6)
        {
            if(PlayerData.instance.tutorialDB == null)
            {
                PlayerData.instance.tutorialDB = GameObject.Find("TutorialDB").GetComponent<TutorialDB>();
            }
            
            TutorialManager.instance.currentTutorialData = PlayerData.instance.tutorialDB.GetTutorialData(TutorialType.Event_2, 6); //튜토리얼 강제 진행
            TutorialManager.instance.OnOk();
        }
	}

	/// <summary>
	/// Refills the panel for resultChar[currentidx]. Each equipped item adds its stat value for its
	/// star level to one Item_ total. Example: a damage item at Star2 adds Stat2Star to Item_ATK.
	/// The HP label shows VITAL + VITAL_ADD + Item_VITAL cut to an int, so 120 + 15 + 30.5 shows
	/// 165.
	/// </summary>
	public void Rebuild()
	{
		// The unit display is closed first and later set to the new character by SetUnitData, so
		// paging does not keep the previous unit's display.
		Unit_ObjMan.OnClose();
		Item_VITAL = 0;
		Item_ATK = 0;
		Item_DEF = 0;
		Item_ATKSPEED = 0;
		Item_MOVESPEED = 0;
		// Throws if resultChar is empty or currentidx is out of range; every caller sets a valid
		// index first.
		_selectChar = resultChar[currentidx];
		CanClassComboUIMan.ReSet();
        CanClassComboUIMan.Set(_selectChar.unitID);

        Unit_invenMan.inventory = _selectChar.heroinven;
        Unit_invenMan.OpenStart_Temp();

		Unit_SkillinvenMan.inventory = _selectChar.heroskill;
		// The skill inventory's list is replaced with the skills GetHaveSkill returns for this
		// unit ID.
		Unit_SkillinvenMan.inventory.skill = Unit_SkillinvenMan.inventory.GetHaveSkill(_selectChar.unitID);

		Unit_SkillinvenMan.m_ePSkillID = _selectChar.m_ePSkillID;
		Unit_SkillinvenMan.m_iPSkillLevel = _selectChar.m_iPSkillLevel;
		
		Unit_SkillinvenMan.OpenStart();

		Unit_ObjMan.SetUnitData(_selectChar);
		
		// Items whose ID has no entry in itemDB are skipped. A star level outside Base to Star5
		// adds nothing. Each item feeds only the one stat named by StatEffected.
		foreach(ItemUI tempUI in _selectChar.heroinven.item)
		{
			ItemData tempdata = PlayerData.instance.itemDB.GetItemData(tempUI.itemID);
			if(tempdata == null)
				continue;

			if(tempdata.StatEffected == EUnitStatistic.USTAT_VITATLITY)
			{
				if(tempUI.star == ItemStar.Base)
				{
					Item_VITAL += tempdata.StatBase;
				}
				else if(tempUI.star == ItemStar.Star1)
				{
					Item_VITAL += tempdata.Stat1Star;
				}
				else if(tempUI.star == ItemStar.Star2)
				{
					Item_VITAL += tempdata.Stat2Star;
				}
				else if(tempUI.star == ItemStar.Star3)
				{
					Item_VITAL += tempdata.Stat3Star;
				}
				else if(tempUI.star == ItemStar.Star4)
				{
					Item_VITAL += tempdata.Stat4Star;
				}
				else if(tempUI.star == ItemStar.Star5)
				{
					Item_VITAL += tempdata.Stat5Star;
				}
			}

			if(tempdata.StatEffected == EUnitStatistic.USTAT_DAMAGE)
			{
				if(tempUI.star == ItemStar.Base)
				{
					Item_ATK += tempdata.StatBase;
				}
				else if(tempUI.star == ItemStar.Star1)
				{
					Item_ATK += tempdata.Stat1Star;
				}
				else if(tempUI.star == ItemStar.Star2)
				{
					Item_ATK += tempdata.Stat2Star;
				}
				else if(tempUI.star == ItemStar.Star3)
				{
					Item_ATK += tempdata.Stat3Star;
				}
				else if(tempUI.star == ItemStar.Star4)
				{
					Item_ATK += tempdata.Stat4Star;
				}
				else if(tempUI.star == ItemStar.Star5)
				{
					Item_ATK += tempdata.Stat5Star;
				}
			}

			if(tempdata.StatEffected == EUnitStatistic.USTAT_DEFENSE)
			{
				if(tempUI.star == ItemStar.Base)
				{
					Item_DEF += tempdata.StatBase;
				}
				else if(tempUI.star == ItemStar.Star1)
				{
					Item_DEF += tempdata.Stat1Star;
				}
				else if(tempUI.star == ItemStar.Star2)
				{
					Item_DEF += tempdata.Stat2Star;
				}
				else if(tempUI.star == ItemStar.Star3)
				{
					Item_DEF += tempdata.Stat3Star;
				}
				else if(tempUI.star == ItemStar.Star4)
				{
					Item_DEF += tempdata.Stat4Star;
				}
				else if(tempUI.star == ItemStar.Star5)
				{
					Item_DEF += tempdata.Stat5Star;
				}
			}

			if(tempdata.StatEffected == EUnitStatistic.USTAT_ATTACKSPEED)
			{
				if(tempUI.star == ItemStar.Base)
				{
					Item_ATKSPEED += tempdata.StatBase;
				}
				else if(tempUI.star == ItemStar.Star1)
				{
					Item_ATKSPEED += tempdata.Stat1Star;
				}
				else if(tempUI.star == ItemStar.Star2)
				{
					Item_ATKSPEED += tempdata.Stat2Star;
				}
				else if(tempUI.star == ItemStar.Star3)
				{
					Item_ATKSPEED += tempdata.Stat3Star;
				}
				else if(tempUI.star == ItemStar.Star4)
				{
					Item_ATKSPEED += tempdata.Stat4Star;
				}
				else if(tempUI.star == ItemStar.Star5)
				{
					Item_ATKSPEED += tempdata.Stat5Star;
				}
			}

			if(tempdata.StatEffected == EUnitStatistic.USTAT_MOVESPEED)
			{
                if (tempUI.star == ItemStar.Base)
				{
					Item_MOVESPEED += tempdata.StatBase;
				}
				else if(tempUI.star == ItemStar.Star1)
				{
					Item_MOVESPEED += tempdata.Stat1Star;
				}
				else if(tempUI.star == ItemStar.Star2)
				{
					Item_MOVESPEED += tempdata.Stat2Star;
				}
				else if(tempUI.star == ItemStar.Star3)
				{
					Item_MOVESPEED += tempdata.Stat3Star;
				}
				else if(tempUI.star == ItemStar.Star4)
				{
					Item_MOVESPEED += tempdata.Stat4Star;
				}
				else if(tempUI.star == ItemStar.Star5)
				{
					Item_MOVESPEED += tempdata.Stat5Star;
				}
			}

		}

        // The unit ID's enum name is used as the localization key for the class name and, with a
        // prefix, as the title sprite name.
        classname.text = Localization.instance.Get(((UnitID)_selectChar.unitID).ToString());

        
        _SetUnit_ID.spriteName = "title_"+((UnitID)_selectChar.unitID).ToString();
        _SetUnit_Name.text = _selectChar.Name;
        _SetUnit_Level.text = "Lv"+_selectChar.lev.ToString();
        _SetUnit_salary.text = CharactorUI.Get_Salary(_selectChar).ToString();
        _SetUnit_rarity.spriteName = RarityChange(_selectChar.rarity);
        _SetUnit_rarity_label.text = Localization.instance.Get(((Rarity)_selectChar.rarity).ToString());
        _SetUnit_tag.spriteName = TagChange(_selectChar.tag);
        _SetUnit_tag_label.text = Localization.instance.Get(((UnitTag)_selectChar.tag).ToString());

        // The int cast truncates the fraction toward zero.
        _SetUnit_HP.text = ((int)(_selectChar.VITAL+ _selectChar.VITAL_ADD +Item_VITAL)).ToString();
        _SetUnit_ATK.text = ((int)(_selectChar.ATK+ _selectChar.ATK_ADD +Item_ATK)).ToString();
        _SetUnit_DEF.text = ((int)(_selectChar.DEF+ _selectChar.DEF_ADD +Item_DEF)).ToString();
		// The attack speed and move speed rows are hidden on every rebuild, so those two totals
		// are not displayed.
		_SetUnit_ATKSPEED.transform.parent.gameObject.SetActiveRecursively(false);
		_SetUnit_MOVESPEED.transform.parent.gameObject.SetActiveRecursively(false);
		
        _SetUnit_Diligence.text = Localization.instance.Get(_selectChar.diligence.ToString());
        _SetUnit_Intelligence.text = Localization.instance.Get(_selectChar.intelligence.ToString());
        _SetUnit_Physical.text = Localization.instance.Get(_selectChar.physical.ToString());
        _SetUnit_Courage.text = Localization.instance.Get(_selectChar.courages.ToString());
	}

	/// <summary>
	/// Maps each rarity to a star sprite name from one to six; any other value returns an empty
	/// string.
	/// </summary>
	public string RarityChange(Rarity _rarity)
	{
		switch(_rarity)
		{
			case Rarity.Common:
				return "1_star_tag";
			
			case Rarity.Veteran:
				return "2_star_tag";
			
			case Rarity.Elite:
				return "3_star_tag";
			
			case Rarity.Ace:
				return "4_star_tag";
			
			case Rarity.Hero:
				return "5_star_tag";

            case Rarity.Legendary:
				return "6_star_tag";
			
		}

		return string.Empty;
	}

	/// <summary>
	/// Maps each unit tag to its tag sprite name; any tag not listed returns an empty string.
	/// </summary>
	public string TagChange(UnitTag _tag)
	{
		switch(_tag)
		{
			case UnitTag.Cavalry:
				return "cavarly_tag";
			
			case UnitTag.Fighter:
				return "fighter_tag";
			
			case UnitTag.Ranged:
				return "ranged_tag";
			
			case UnitTag.Support:
				return "support_tag";
			
			case UnitTag.Tank:
				return "tank_tag";

            case UnitTag.Mage:
				return "mage_tag";
            
            case UnitTag.Special:
                return "special_tag";
			
		}

		return string.Empty;
	}

	/// <summary>
	/// Opens the retry dialog and marks it as the active one. For coupon buy types the stored price
	/// is set to 0 and stays 0. Confirm_Yes's price checks handle only gold, cash and honor, so it
	/// starts no new draw for coupon types.
	/// </summary>
	public void OnRetry()
	{
        tryClose = false;
        tryRetry = true;
        useConfirmPage.gameObject.SetActiveRecursively(true);

        if (selectBuytype == Buytype.KnightSupport_Coupon || selectBuytype == Buytype.HeroSupport_Coupon)
        {
            selectPrice = 0;
        }

        useConfirmPage.Set("title_retry_randomslotpack", "message_retry_randomslotpack", selectBuytype, selectPrice);
        useConfirmPage._target = this.transform;
	}

    public void Confirm_Yes()
    {
        // Until the drawn unit is stored, the answer waits, so closing cannot stop OnBuy.
        if (!canCloseButtonClick)
        {
            StartCoroutine(Confirm_YesAfterStore());
            return;
        }

        if (tryClose)
        {
            OnClose();
            confirmPage._target = null;
            confirmPage.gameObject.SetActiveRecursively(false);
        }

        if (tryRetry)
        {
            useConfirmPage._target = null;
            useConfirmPage.gameObject.SetActiveRecursively(false);

            // Only compares the balance with selectPrice; this method does not subtract it.
            // Example: with 500 gold and a price of 300, Apply_Item runs.
            if (selectBuytype == Buytype.gameGold)
            {
                if (PlayerData.instance.gold >= selectPrice)
                {
                    Apply_Item();

                    // Only the two rare search modes count toward HeadHunter. The value is saved
                    // locally or through the network path, depending on bNetworkPlayerData, and is
                    // then checked for completion.
                    if (selectModeID == SearchID.RareSearch ||
                        selectModeID == SearchID.RareMoreSearch)
                    {
                        PlayerData.instance.Achivement_value[(int)AchivementID.HeadHunter]++;
						if(!GameMain.instance.bNetworkPlayerData)
						{
	                        PlayerData.instance.Save_One_Achivement(AchivementID.HeadHunter);
						}
						else
						{
                            PlayerData.instance.Save_Achvmnt_HeadHunter_NET();
						}
                        PlayerData.instance.AchivementMan.Check_One_Achivement(AchivementID.HeadHunter);
                    }
                }
                else
                {
                    // Not enough gold: the warning opens and Confirm_No runs. With tryRetry set,
                    // Confirm_No only hides the retry dialog again, which is already hidden.
                    warningPage.gameObject.SetActiveRecursively(true);
                    warningPage.Set("waring_lessgold_title_searchunit","waring_lessgold_desc_searchunit",true);
                    Confirm_No();
                }
            }
            else if (selectBuytype == Buytype.CashItem)
            {
                if (PlayerData.instance.cash >= selectPrice)
                {
                    Apply_Item();

                    if (selectModeID == SearchID.RareSearch ||
                        selectModeID == SearchID.RareMoreSearch)
                    {
                        PlayerData.instance.Achivement_value[(int)AchivementID.HeadHunter]++;
						if(!GameMain.instance.bNetworkPlayerData)
						{
	                        PlayerData.instance.Save_One_Achivement(AchivementID.HeadHunter);
						}
						else
						{
                            PlayerData.instance.Save_Achvmnt_HeadHunter_NET();
						}
                        PlayerData.instance.AchivementMan.Check_One_Achivement(AchivementID.HeadHunter);
                    }
                }
                else
                {
                    warningPage.gameObject.SetActiveRecursively(true);
                    warningPage.Set("waring_lesscash_title_searchunit", "waring_lesscash_desc_searchunit", true);
                    Confirm_No();
                }
            }
            else if (selectBuytype == Buytype.HonorPoint)
            {
                if (PlayerData.instance.honor >= selectPrice)
                {
                    Apply_Item();
                }
                else
                {
                    warningPage.gameObject.SetActiveRecursively(true);
                    warningPage.Set("waring_lessknightcoupon_title_searchunit", "waring_lessknightcoupon_desc_searchunit", true);
                    Confirm_No();
                }
            }
        }
    }

    /// <summary>
    /// Starts a repeat draw. It closes this panel while keeping RandomSlotmode true, resets and
    /// reactivates RandomSlotPackMan, calls its Start directly, and sends the search request using
    /// the manager's own mode and place IDs, not this panel's copies.
    /// </summary>
    public void Apply_Item()
    {
        OnReTryClose();
        RandomSlotPackMan.gameObject.SetActiveRecursively(true);
        PlayerData.instance.RandomSlotmode = true;


        RandomSlotPackMan.index = 0;
        RandomSlotPackMan.bshowup = false;
        RandomSlotPackMan.SlotAnim = false;
        RandomSlotPackMan.Start();
        
        MDNetwork.Instance.WebRequestProcessSearch(RandomSlotPackMan.selectModeID,
                                RandomSlotPackMan._selectPlaceID, false);
    }
    
    /// <summary>
    /// Checks the gate once per frame and calls Confirm_Yes again when the store method opens it;
    /// the second call gets past the wait.
    /// </summary>
    IEnumerator Confirm_YesAfterStore()
    {
        while (!canCloseButtonClick)
            yield return null;
        Confirm_Yes();
    }
    
    /// <summary>
    /// Hides whichever dialog the flags mark as open. The flags themselves are not cleared here.
    /// </summary>
    public void Confirm_No()
    {        
        if(tryClose)
        {
	        confirmPage._target = null;
            confirmPage.gameObject.SetActiveRecursively(false);
        }

        if (tryRetry)
        {
            useConfirmPage._target = null;
            useConfirmPage.gameObject.SetActiveRecursively(false);
        }
    }

    /// <summary>
    /// Runs once per enable. After a one-second wait it requests the search cost, except at Event_2
    /// tutorial index 5. It then updates collection and achievement progress for _selectChar and
    /// stores that unit.
    /// </summary>
    IEnumerator OnBuy()
    {
        yield return new WaitForSeconds(1.0f);

		if(PlayerData.instance.tutorial_doneIdx[(int)TutorialType.Event_2] != 5)
		{
			MDNetwork.Instance.WebRequestProcessSearchCost(RandomSlotPackMan.selectModeID, RandomSlotPackMan._selectPlaceID, false);
		}

        PlayerData.instance.CheckCollection((UnitID)_selectChar.unitID);

		// Warlord goes up by one for every stored draw, whatever the rarity.
		PlayerData.instance.Achivement_value[(int)AchivementID.Warlord]++;
		if(!GameMain.instance.bNetworkPlayerData)
		{
			PlayerData.instance.Save_One_Achivement(AchivementID.Warlord);
		}
		else
		{
            PlayerData.instance.Save_Achvmnt_Warlord_NET();
		}
		PlayerData.instance.AchivementMan.Check_One_Achivement(AchivementID.Warlord);



        // Exact matches only: Hero counts toward EliteKnightage and Legendary toward
        // UniqueKnightage; other rarities add to neither.
        if(_selectChar.rarity == Rarity.Hero)
        {
            PlayerData.instance.Achivement_value[(int)AchivementID.EliteKnightage]++;
            if(!GameMain.instance.bNetworkPlayerData)
            {
                PlayerData.instance.Save_One_Achivement(AchivementID.EliteKnightage);
            }
            else
            {
                PlayerData.instance.Save_Achvmnt_EliteKnightage_NET();
            }
			PlayerData.instance.AchivementMan.Check_One_Achivement(AchivementID.EliteKnightage);
        }
        else if(_selectChar.rarity == Rarity.Legendary)
        {
            PlayerData.instance.Achivement_value[(int)AchivementID.UniqueKnightage]++;
            if(!GameMain.instance.bNetworkPlayerData)
            {
                PlayerData.instance.Save_One_Achivement(AchivementID.UniqueKnightage);
            }
            else
            {
                PlayerData.instance.Save_Achvmnt_UniqueKnightage_NET();
            }
			PlayerData.instance.AchivementMan.Check_One_Achivement(AchivementID.UniqueKnightage);
        }


        // ExpertKnitage is set, not incremented, to the total level of all master units plus the
        // new unit, which is not in the dictionary yet. Example: masters at levels 3 and 5 and a
        // new level 2 unit give 10.
        int SumLev = 0;
        foreach(CharactorUI tempUI in PlayerData.instance.masterUnitDic.Values)
        {
            SumLev += tempUI.lev;
        }
        SumLev += _selectChar.lev;
        PlayerData.instance.Achivement_value[(int)AchivementID.ExpertKnitage] = SumLev;
		if(!GameMain.instance.bNetworkPlayerData)
		{
            PlayerData.instance.Save_One_Achivement(AchivementID.ExpertKnitage);
		}
		else
		{
            PlayerData.instance.Save_Achvmnt_ExpertKnitage_NET();
		}
		PlayerData.instance.AchivementMan.Check_One_Achivement(AchivementID.ExpertKnitage);



        // Each of the nine listed classes marks its own Diversity entry, from 0 to 8; any other
        // unit ID marks none.
        if (_selectChar.unitID == EUnitID.C_SWORDSMAN)      //0
            PlayerData.instance.SetAchivement_isReward(AchivementID.Diversity, 0);
        else if (_selectChar.unitID == EUnitID.C_ARCHER)    //1
            PlayerData.instance.SetAchivement_isReward(AchivementID.Diversity, 1);
        else if(_selectChar.unitID == EUnitID.C_MAGE)       //2
            PlayerData.instance.SetAchivement_isReward(AchivementID.Diversity, 2);
        else if (_selectChar.unitID == EUnitID.C_DEFENDER)  //3
            PlayerData.instance.SetAchivement_isReward(AchivementID.Diversity, 3);
        else if (_selectChar.unitID == EUnitID.C_KNIGHT)    //4
            PlayerData.instance.SetAchivement_isReward(AchivementID.Diversity, 4);
        else if (_selectChar.unitID == EUnitID.C_ELEMENTALIST)  //5
            PlayerData.instance.SetAchivement_isReward(AchivementID.Diversity, 5);
        else if (_selectChar.unitID == EUnitID.C_SPEARMAN)    //6
            PlayerData.instance.SetAchivement_isReward(AchivementID.Diversity, 6);
        else if (_selectChar.unitID == EUnitID.C_GOLIATH)   //7
            PlayerData.instance.SetAchivement_isReward(AchivementID.Diversity, 7);
        else if (_selectChar.unitID == EUnitID.C_ROGUE) //8
            PlayerData.instance.SetAchivement_isReward(AchivementID.Diversity, 8);


        // 업적::업적의 다양성::조건충족
        if (PlayerData.instance.AchivementMan.Check_LeftLast_One_Achivement(AchivementID.Diversity))
        {
            // When Check_LeftLast_One_Achivement reports that the condition is met, entry 9 is
            // marked ready, its reward window is shown, and Diversity is saved.
            PlayerData.instance.SetAchivement_ReadyReward(AchivementID.Diversity, 9);

            PlayerData.instance.AchivementMan.ShowUp_Complete_RewardWindow(AchivementID.Diversity, 9);
            if (!GameMain.instance.bNetworkPlayerData)
            {
                PlayerData.instance.Save_One_Achivement(AchivementID.Diversity);
            }
            else
            {
                PlayerData.instance.Save_Achvmnt_Diversity_NET();
            }
        }

        //우선 슬롯 체크
        Check_LeftReadySlot();
    }

    /// <summary>
    /// Looks for a party slot that can take the new unit. The lowest index from 0 to 24 that holds
    /// no ready-slot unit is chosen; if every index is taken, readyslotCount is used. Indexes are
    /// grouped five per party, and true is returned only when that party's PartySlotLock flag is
    /// set. Example: ready units at 0, 1 and 2 give index 3, which is party 0. An index of 25 or
    /// more falls in no group and gives false.
    /// </summary>
    public bool Can_UseReadySlot()
    {
        //슬롯 넣을 idx
        int idx = -1;
        // 25 indexes cover the five parties of five slots checked below.
        for (int j = 0; j < 25; j++)
        {
            bool check = false;
            CharactorUI _CUI = null;
            //밴치 전체 순환
            for (int i = 0; i < PlayerData.instance.WholeUnitIdx; i++)
            {
                // Unit indexes that GetCharactorUI does not resolve are skipped.
                if (!PlayerData.instance.GetCharactorUI(i, ref _CUI))
                    continue;
                //슬롯이 없으면 다음
                if (j == _CUI.idx)
                {
                    if (_CUI.isreadyslot)
                        check = true;
                }
            }

            if (!check)
            {
                idx = j;
                break;
            }
        }

        if(idx == -1)
        {
            idx = PlayerData.instance.readyslotCount;
        }

        addpartyname = string.Empty;
        partyidx = -1;

        if (idx >= 0 && idx < 5 && PlayerData.instance.PartySlotLock[0])
        {
            partyidx = 0;
            addpartyname = PlayerData.instance.party_name[0];
            return true;
        }
        else if (idx >= 5 && idx < 10 && PlayerData.instance.PartySlotLock[1])
        {
            partyidx = 1;
            addpartyname = PlayerData.instance.party_name[1];
            return true;
        }
        else if (idx >= 10 && idx < 15 && PlayerData.instance.PartySlotLock[2])
        {
            partyidx = 2;
            addpartyname = PlayerData.instance.party_name[2];
            return true;
        }
        else if (idx >= 15 && idx < 20 && PlayerData.instance.PartySlotLock[3])
        {
            partyidx = 3;
            addpartyname = PlayerData.instance.party_name[3];
            return true;
        }
        else if (idx >= 20 && idx < 25 && PlayerData.instance.PartySlotLock[4])
        {
            partyidx = 4;
            addpartyname = PlayerData.instance.party_name[4];
            return true;
        }
        
        return false;
    }

    /// <summary>
    /// After a party is found, its five slots are scanned for the first one that holds no
    /// ready-slot unit; partyidx 1 scans 5 to 9. Can_UseReadySlot has already found a free index in
    /// this range unless it used the readyslotCount fallback. When no party is available, the unit
    /// goes to a have slot instead.
    /// </summary>
    public void Check_LeftReadySlot()
    {
        if (Can_UseReadySlot())
        {
            for (int i = partyidx * 5; i < 5 + partyidx * 5; ++i)
            {
                bool check = true;

				Debug.Log("partyidx : " + partyidx);

                CharactorUI _CUI = null;
				for (int j = 0; j < PlayerData.instance.WholeUnitIdx; ++j)
                {
					Debug.Log("PlayerData.instance.WholeUnitIdx : " + PlayerData.instance.WholeUnitIdx);


                    if (!PlayerData.instance.GetCharactorUI(j, ref _CUI))
                        continue;

                    //같은 파티원 중에 idx가 같은놈이 있으면 안된다
                    if (_CUI.isreadyslot && _CUI.idx == i)
                    {
                        check = false;
                        break;
                    }
                }

                if (check)
                {
                    Store_ReadySlot(i);
                    break;
                }
            }
        }
        else
        {
            Store_HaveSlot();
        }
    }

	/// <summary>
	/// Builds a new unit from _selectChar in ready slot _index. It copies the unit's identity,
	/// stats and bonus stats, gives it default skills and gear, moves matching owned items into
	/// Stack_rewardItem, shows the result page, registers the unit and saves. Opening
	/// canCloseButtonClick is the last step.
	/// </summary>
	public void Store_ReadySlot(int _index)
	{
                      Debug.Log("index ===" + _index );
        PlayerData.instance.SalaryCheck = false;
        // The new unit's key is the current WholeUnitIdx; the increment after AddCharactorUI gives
        // the next unit a different key.
        int idx = PlayerData.instance.WholeUnitIdx;
        EUnitID tpye = this._selectChar.unitID;
		Rarity rarity = this._selectChar.rarity;
        int lev = _selectChar.lev;
        float exp = _selectChar.exp;
        bool isreadyslot = true;
        int indexofslot = _index;
        CharactorUI _charInfo = new CharactorUI(idx, tpye, rarity, lev, exp, isreadyslot, indexofslot);
        string charName = _selectChar.Name;
        _charInfo.Name = charName;
        string nameidx = _selectChar.nameidx;
        _charInfo.nameidx = nameidx;
        float vital = _selectChar.VITAL;
        float atk = _selectChar.ATK;
        float def = _selectChar.DEF;
        Diligence diligence = _selectChar.diligence;
        Intelligence intelligence = _selectChar.intelligence;
        Physical physical = _selectChar.physical;
        Courage courage = _selectChar.courages;
        _charInfo.Set_Stat(vital, atk, def, diligence, intelligence, physical, courage);
        _charInfo.addPoint = _selectChar.addPoint;

        float ADDvital = _selectChar.VITAL_ADD;
        float ADDatk = _selectChar.ATK_ADD;
        float ADDdef = _selectChar.DEF_ADD;
        float ADDExam = _selectChar.Exam_ratio_ADD;
        _charInfo.Set_ADDStat(ADDvital, ADDatk, ADDdef, ADDExam);

        _charInfo.Set_Skill();

        // The default gear must be in heroinven before the loop below, which compares owned items
        // with it.
        _charInfo.Set_DefaultItem();
        _charInfo.Apply_Inventory();

        //고유아이템 가지고 있는지 체크

        List<ItemUI> AddList = new List<ItemUI>();

        // Moves, at most once per itemID, owned inventory items that Can_Check_Item accepts for
        // this unit into Stack_rewardItem. Where the unit's default gear has the same ID at a
        // higher star, or the same star and durability, nothing of that ID is moved.
        for(int i = 0; i < PlayerData.instance.Have_inventory.item.Count; ++i)
        {
            bool avoidSameItem = false;
            foreach(ItemUI TempUI in AddList)
            {
                if(TempUI.itemID == PlayerData.instance.Have_inventory.item[i].itemID)
                {
                    avoidSameItem = true;
                    break;
                }
            }

            if(avoidSameItem)
                continue;

            if(PlayerData.instance.Can_Check_Item(PlayerData.instance.Have_inventory.item[i],_charInfo))
            {
                if(PlayerData.instance.Can_Check_Item(PlayerData.instance.Have_inventory.item[i],_charInfo))
                {
                    ItemUI addableItem = PlayerData.instance.Have_inventory.item[i];

                    for(int j = 0; j < _charInfo.heroinven.item.Count; ++j)
                    {
                        
                        if(_charInfo.heroinven.item[j].itemID == PlayerData.instance.Have_inventory.item[i].itemID)
                        {
                            // Example: if default gear holds the ID at Star2 and the owned copy is
                            // Star3, the owned copy stays chosen; if the owned copy is Star1, the
                            // heroinven entry is chosen instead.
                            if((int)_charInfo.heroinven.item[j].star > (int)PlayerData.instance.Have_inventory.item[i].star || 
                                (_charInfo.heroinven.item[j].star == PlayerData.instance.Have_inventory.item[i].star && 
                                 _charInfo.heroinven.item[j].durability == PlayerData.instance.Have_inventory.item[i].durability))
                            {
                                addableItem = _charInfo.heroinven.item[j];
                            }
                        }
                    }
                    Debug.Log("Want to Add Stack_rewardItem - " + addableItem.ToString());
                    AddList.Add(addableItem);
                }
            }
        }

        // When the chosen entry came from heroinven, it is neither added to the stack nor
        // taken out of Have_inventory.
        foreach(ItemUI rewardItem in AddList)
        {
                Debug.Log("Add Stack_rewardItem - " + rewardItem.ToString());
            if (PlayerData.instance.Have_inventory.item.Contains(rewardItem))
                PlayerData.instance.Stack_rewardItem.item.Add(rewardItem);
                Debug.Log("Remove Have_inventory - " + rewardItem.ToString());
            // ReSortHaveInventory runs once for each listed entry, not once after the loop.
            PlayerData.instance.Have_inventory.item.Remove(rewardItem);
            PlayerData.instance.ReSortHaveInventory();
        }

		// Both changed item lists are saved through the same storage path, network or local, that
		// the rest of this method uses.
		if(GameMain.instance.bNetworkPlayerData)
		{
            PlayerData.instance.Save_StackRewardItem_NET();
            PlayerData.instance.Save_HaveInventory_NET();
		}
        else
        {
            PlayerData.instance.Stack_rewardItem.Save();
            PlayerData.instance.Have_inventory.Save();
        }
        
        //고유아이템 가지고 있는지 체크        
        

        if(!PlayerData.instance.tutorialmode)
        {
            // No result page is shown while tutorialmode is on; the unit is still registered and
            // saved.
            resultpage.gameObject.SetActiveRecursively(true);
            resultpage.Set_ready(_charInfo,partyidx,addpartyname);
        }

        PlayerData.instance.AddCharactorUI(_charInfo.WholeIdx, _charInfo);
        PlayerData.instance.WholeUnitIdx++;
        PlayerData.instance.readyslotCount++;
        
		if(GameMain.instance.bNetworkPlayerData)
		{
			PlayerData.instance.Save_ReadySlot_NET();
		}
        else
        {
            PlayerData.instance.Save_ReadySlot();
        }

        

        // When the store happens at Event_2 tutorial index 3, the tutorial moves on to 4 and is
        // saved.
        if(PlayerData.instance.tutorial_doneIdx[(int)TutorialType.Event_2] == 3)
        {
            //튜토리얼 스탭 업
            PlayerData.instance.tutorial_doneIdx[(int)TutorialType.Event_2]++; 
			if(GameMain.instance.bNetworkPlayerData)
			{
				PlayerData.instance.Save_Tutorial_NET();
			}
			else
			{
                PlayerData.instance.Tutorial_Save();
			}
        }        
	
		if(GameMain.instance.bNetworkPlayerData)
		{
            PlayerData.instance.AddUnit_NET();
		}
        else
        {
		    PlayerData.instance.SaveCampaignData();
        }
        // Setting this last releases the back button and any Confirm_YesAfterStore that is
        // waiting, so neither can act before the unit is saved.
        canCloseButtonClick = true;
	}

	/// <summary>
	/// Store path for when no party slot is usable. It mirrors Store_ReadySlot, but the slot index
	/// is haveslotCount, haveslotCount is incremented, the unit is registered before the result
	/// page opens, and the tutorial moves from index 2 to 3.
	/// </summary>
	public void Store_HaveSlot()
	{
        PlayerData.instance.SalaryCheck = false;
        int idx = PlayerData.instance.WholeUnitIdx;
        EUnitID tpye = this._selectChar.unitID;
		Rarity rarity = this._selectChar.rarity;
        int lev = _selectChar.lev;
        float exp = _selectChar.exp;
        bool isreadyslot = false;
        int indexofslot = PlayerData.instance.haveslotCount;

        CharactorUI _charInfo = new CharactorUI(idx, tpye, rarity, lev, exp, isreadyslot, indexofslot);
        string charName = _selectChar.Name;
        _charInfo.Name = charName;
        string nameidx = _selectChar.nameidx;
        _charInfo.nameidx = nameidx;
        float vital = _selectChar.VITAL;
        float atk = _selectChar.ATK;
        float def = _selectChar.DEF;
        Diligence diligence = _selectChar.diligence;
        Intelligence intelligence = _selectChar.intelligence;
        Physical physical = _selectChar.physical;
        Courage courage = _selectChar.courages;
        _charInfo.Set_Stat(vital, atk, def, diligence, intelligence, physical, courage);
        _charInfo.addPoint = _selectChar.addPoint;

        float ADDvital = _selectChar.VITAL_ADD;
        float ADDatk = _selectChar.ATK_ADD;
        float ADDdef = _selectChar.DEF_ADD;
        float ADDExam = _selectChar.Exam_ratio_ADD;
        _charInfo.Set_ADDStat(ADDvital, ADDatk, ADDdef, ADDExam);

        _charInfo.Set_Skill();

        _charInfo.Set_DefaultItem();
        _charInfo.Apply_Inventory();

        //고유아이템 가지고 있는지 체크

        List<ItemUI> AddList = new List<ItemUI>();

        // Same item move as the ready-slot path: one entry per item ID goes into Stack_rewardItem,
        // unless the default gear's matching entry is the one chosen.
        for(int i = 0; i < PlayerData.instance.Have_inventory.item.Count; ++i)
        {
            bool avoidSameItem = false;
            foreach(ItemUI TempUI in AddList)
            {
                if(TempUI.itemID == PlayerData.instance.Have_inventory.item[i].itemID)
                {
                    avoidSameItem = true;
                    break;
                }
            }

            if(avoidSameItem)
                continue;

            if(PlayerData.instance.Can_Check_Item(PlayerData.instance.Have_inventory.item[i],_charInfo))
            {
                if(PlayerData.instance.Can_Check_Item(PlayerData.instance.Have_inventory.item[i],_charInfo))
                {
                    ItemUI addableItem = PlayerData.instance.Have_inventory.item[i];

                    for(int j = 0; j < _charInfo.heroinven.item.Count; ++j)
                    {
                        
                        if(_charInfo.heroinven.item[j].itemID == PlayerData.instance.Have_inventory.item[i].itemID)
                        {
                            if((int)_charInfo.heroinven.item[j].star > (int)PlayerData.instance.Have_inventory.item[i].star || 
                                (_charInfo.heroinven.item[j].star == PlayerData.instance.Have_inventory.item[i].star && 
                                 _charInfo.heroinven.item[j].durability == PlayerData.instance.Have_inventory.item[i].durability))
                            {
                                addableItem = _charInfo.heroinven.item[j];
                            }
                        }
                    }
                    Debug.Log("Want to Add Stack_rewardItem - " + addableItem.ToString());
                    AddList.Add(addableItem);
                }
            }
        }

        foreach(ItemUI rewardItem in AddList)
        {
                Debug.Log("Add Stack_rewardItem - " + rewardItem.ToString());
            if (PlayerData.instance.Have_inventory.item.Contains(rewardItem))
                PlayerData.instance.Stack_rewardItem.item.Add(rewardItem);
                Debug.Log("Remove Have_inventory - " + rewardItem.ToString());
            PlayerData.instance.Have_inventory.item.Remove(rewardItem);
            PlayerData.instance.ReSortHaveInventory();
        }

		if(GameMain.instance.bNetworkPlayerData)
		{
            PlayerData.instance.Save_StackRewardItem_NET();
            PlayerData.instance.Save_HaveInventory_NET();
		}
        else
        {
            PlayerData.instance.Stack_rewardItem.Save();
            PlayerData.instance.Have_inventory.Save();
        }
        
        //고유아이템 가지고 있는지 체크

        PlayerData.instance.AddCharactorUI(_charInfo.WholeIdx, _charInfo);
        PlayerData.instance.WholeUnitIdx++;
        // haveslotCount was used as this unit's slot index before this increment, so the next
        // have-slot unit gets the next index.
        PlayerData.instance.haveslotCount++;

        if(!PlayerData.instance.tutorialmode)
        {
            resultpage.gameObject.SetActiveRecursively(true);
            resultpage.Set_have(_charInfo);
        }
        
		if(GameMain.instance.bNetworkPlayerData)
		{
			PlayerData.instance.Save_HaveSlot_NET();
		}
        else
        {
		    PlayerData.instance.Save_HaveSlot();
        }

        // When the store happens at Event_2 tutorial index 2, the tutorial moves on to 3 and is
        // saved.
        if(PlayerData.instance.tutorial_doneIdx[(int)TutorialType.Event_2] == 2)
        {
            PlayerData.instance.tutorial_doneIdx[(int)TutorialType.Event_2]++; //튜토리얼 스탭 업
			if(GameMain.instance.bNetworkPlayerData)
			{
				PlayerData.instance.Save_Tutorial_NET();
			}
			else
			{
            	PlayerData.instance.Tutorial_Save();
			}
        }        

		if(GameMain.instance.bNetworkPlayerData)
		{
            PlayerData.instance.AddUnit_NET();
		}
        else
        {
		    PlayerData.instance.SaveCampaignData();
        }
        // As in Store_ReadySlot, the gate opens only after every save call above has been made.
        canCloseButtonClick = true;
    }

	/// <summary>
	/// Plays the click sound, then activates charinfoPage and calls its OnOpen; no character is
	/// passed to it here.
	/// </summary>
	public void OnCharInfo()
	{
        if (SoundManager.instance != null)
            SoundManager.instance.PlaySEAudioProcess(OpenUnitInfoClick_Sound, false);

		charinfoPage.gameObject.SetActiveRecursively(true);
		charinfoPage.OnOpen();
	}
    
    /// <summary>
    /// Returns this panel's GameObject.
    /// </summary>
    public GameObject GetGameobject()
    {
        return this.gameObject;
    }
}
