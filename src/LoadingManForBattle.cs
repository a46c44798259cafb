/*
 * Drives the pre-battle loading screen. It totals and displays both parties' stats, icons, league
 * items and guardian stars, animates the two guardians, advances a progress bar, and then changes
 * to the target scene. OnInit blanks the widgets. Set fills them and arms loading through
 * IsReadyLoadData. GuardianShow plays the animation and finally sets guardianshowDone. Update
 * polls PlayerData's load-done flags each frame and starts the scene change only when both the
 * data stage (IsLoadData) and the guardian animation have finished. All player and opponent data
 * comes from the PlayerData and GameMain singletons.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class LoadingManforBattle : MonoBehaviour
{
    AsyncOperation async;

    /// <summary>
    /// Set by Set when the first party has at least one member. Update consumes it once: in single
    /// mode it steps through the load flags, and in network mode it skips them.
    /// </summary>
    bool IsReadyLoadData = false;
    /// <summary>
    /// True once the data stage has finished; together with guardianshowDone it lets Update start
    /// the scene change.
    /// </summary>
    bool IsLoadData = false;

    /// <summary>
    /// Latches once the scene-change coroutine starts, so Update launches StartLoad only once per
    /// OnInit.
    /// </summary>
    bool IsLoadGame = false;

    public bool bIsPreloadDone = false;

    /// <summary>
    /// Progress percentage shown by the bar: 0, then 9 per completed load step up to 90, then 100
    /// once the scene change starts.
    /// </summary>
    public int posX;

    public List<CharactorUI> party1 = new List<CharactorUI>();
    /// <summary>
    /// Not serialized by Unity, so it is neither saved with the scene nor shown in the inspector.
    /// </summary>
    [System.NonSerialized]
    public List<EUnitID> team1UnitIDs = new List<EUnitID>();
    public CharactorUI SummonUnit;
    public UISprite SummonUnit_icon;

    public UISprite party1icon;
    /// <summary>
    /// Party totals of base, added and item-bonus stats. They are rebuilt from zero on each Set
    /// call and shown as truncated integers.
    /// </summary>
    public float party1_vital_val = 0;
    public float party1_atk_val = 0;
    public float party1_def_val = 0;
    public UILabel party1_vital;
    public UILabel party1_atk;
    public UILabel party1_def;
    public UISprite party1guardian; 
    /// <summary>
    /// Per-slot widgets indexed by party position. Rebuild writes entry i for each member, so each
    /// list needs at least as many entries as the trimmed party.
    /// </summary>
    public List<UISprite> party1_icon = new List<UISprite>();
    public List<UILabel> party1_lev = new List<UILabel>();
    public List<UISprite> party1_rarity = new List<UISprite>();
    public List<LeagueItem> party1_LeagueItems = new List<LeagueItem>();
    /// <summary>
    /// Set empties every slot before filling, and items beyond the slot count are not shown.
    /// </summary>
    public List<LeagueItemSlot> party1_LeagueItemSlots = new List<LeagueItemSlot>();    
    /// <summary>
    /// Star icons turned on up to the guardian's level by Set_GuardianStarIcon.
    /// </summary>
    public List<UISprite> part1GuardianStarIconList = new List<UISprite>();
    public UiShowHideManager party1GuardianShowMan;
    public UILabel party1_name;
    public UILabel party1_score;
    public UILabel party1_rank;
    public UILabel party1_partyname;
    public UILabel party1_partytalk;


    public List<CharactorUI> party2 = new List<CharactorUI>();
    [System.NonSerialized]
    public List<EUnitID> team2UnitIDs = new List<EUnitID>();
    public UISprite party2icon;
    public float party2_vital_val = 0;
    public float party2_atk_val = 0;
    public float party2_def_val = 0;
    public UILabel party2_vital;
    public UILabel party2_atk;
    public UILabel party2_def;
    public UISprite party2guardian;
    public List<UISprite> party2_icon = new List<UISprite>();
    public List<UILabel> party2_lev = new List<UILabel>();
    public List<UISprite> party2_rarity = new List<UISprite>();
    public List<LeagueItem> party2_LeagueItems = new List<LeagueItem>();
    public List<LeagueItemSlot> party2_LeagueItemSlots = new List<LeagueItemSlot>();
    /// <summary>
    /// Indexed with the same i as part1GuardianStarIconList, so it must hold at least as many icons
    /// as that list.
    /// </summary>
    public List<UISprite> part2GuardianStarIconList = new List<UISprite>();
    public UiShowHideManager party2GuardianShowMan;
    public UILabel party2_name;
    public UILabel party2_score;
    public UILabel party2_rank;
    public UILabel party2_partyname;
    public UILabel party2_partytalk;
    
    /// <summary>
    /// Scaled to (1, 1, 0.5) in OnInit and shrunk to 0.4 by Show_Gardian.
    /// </summary>
    public GameObject BattleIconTran;
    public bool bInit;
    /// <summary>
    /// Filled from posX on every Update.
    /// </summary>
    public UISprite progressbar;
    public UILabel progressbar_label;

    /// <summary>
    /// Set at the end of Show_Gardian and cleared by Rebuild; Update waits on it before starting
    /// the scene change.
    /// </summary>
    bool guardianshowDone = false;
    bool IsPreLoadParties = true;

    /// <summary>
    /// Resets the screen to blank. It clears progress and the load flags, hides every party icon,
    /// level and rarity widget and the summon icon, empties all labels, hides both guardian windows
    /// at once, and restores the battle icon scale. IsReadyLoadData and guardianshowDone are left
    /// as they are.
    /// </summary>
    public void OnInit()
    {
        bInit = true;
        posX = 0;
        IsPreLoadParties = true;
        IsLoadData = false;
        IsLoadGame = false;
        foreach (var party_icon in this.party1_icon)
        {
            party_icon.alpha = 0;
        }
        foreach (var party_lev in this.party1_lev)
        {
            party_lev.alpha = 0;
        }
        foreach (var party_rarity in this.party1_rarity)
        {
            party_rarity.alpha = 0;
        }
        SummonUnit_icon.alpha = 0;
        party1_vital.text = string.Empty;
        party1_atk.text = string.Empty;
        party1_def.text = string.Empty;
        party1_name.text = string.Empty;
        party1_score.text = string.Empty;
        party1_rank.text = string.Empty;
        party1_partyname.text = string.Empty;
        party1_partytalk.text = string.Empty;

        foreach (var party_icon in this.party2_icon)
        {
            party_icon.alpha = 0;
        }
        foreach (var party_lev in this.party2_lev)
        {
            party_lev.alpha = 0;
        }
        foreach (var party_rarity in this.party2_rarity)
        {
            party_rarity.alpha = 0;
        }
        party2_vital.text = string.Empty;
        party2_atk.text = string.Empty;
        party2_def.text = string.Empty;
        party2_name.text = string.Empty;
        party2_score.text = string.Empty;
        party2_rank.text = string.Empty;
        party2_partyname.text = string.Empty;
        party2_partytalk.text = string.Empty;

        party1GuardianShowMan.HideImmediate();
        party2GuardianShowMan.HideImmediate();

        // Back to full size on x and y, so the later ScaleTo toward 0.4 plays visibly on each run.
        BattleIconTran.transform.localScale = new Vector3(1f, 1f, 0.5f);
    }
    /// <summary>
    /// Holds the finished screen with the bar at 100 for 3.5 seconds, then asks SceneChangeManager
    /// to load PlayerData's TargetScene.
    /// </summary>
    public IEnumerator StartLoad()
    {
        yield return new WaitForSeconds(3.5f);

        SceneChangeManager.instance.SceneChange(PlayerData.instance.TargetScene);
    }

    /// <summary>
    /// Runs the loading state machine once per frame. Stage one turns IsReadyLoadData into
    /// IsLoadData, stage two starts the scene change once the guardian show is also done, and the
    /// bar is redrawn from posX every frame.
    /// </summary>
    private void Update()
    {
        // Clears the flag that OnInit set, so bInit stays true for at most one frame.
        if (this.bInit)
        {
            this.bInit = false;
        }

		// In single mode each branch needs posX to sit exactly on its step and the matching
		// PlayerData flag to be set. This means posX advances at most 9 per frame, in fixed order.
		// For example, with auth and campaign data both done, posX goes from 0 to 9 on one frame
		// and from 9 to 18 on the next.
		if(IsReadyLoadData && GameMain.instance.bNetworkPlayerData == false)//싱글모드
        {
	        
		       if (posX == 0 && PlayerData.instance.isLoadAuthData_Done)
		        {
			        posX += 9;
		        }
		        else if (posX == 9 && PlayerData.instance.Load_CampaignData_Done)
		        {
			        posX += 9;
		        }
		        else if (posX == 18 && PlayerData.instance.Load_InitHaveSlot_Done)
		        {
			        posX += 9;
		        }
		        else if (posX == 27 && PlayerData.instance.Load_ReadySlot_Done)
		        {
			        posX += 9;
		        }
		        else if (posX == 36 && PlayerData.instance.Load_HaveSlot_Done)
		        {
			        posX += 9;
		        }
		        else if (posX == 45 && PlayerData.instance.Load_Have_inventory_Done)
		        {
			        posX += 9;
		        }
		        else if (posX == 54 && PlayerData.instance.Load_Stack_rewardItem_Done)
		        {
			        posX += 9;
		        }
		        else if (posX == 63 && (PlayerData.instance.Load_PartySlot_Done || !PlayerData.instance.Load_PartySlot_Done))
		        {
			        posX += 9;
		        }
		        else if (posX == 72 && PlayerData.instance.Load_Essence_Done)
		        {
			        posX += 9;
		        }
		        else if (posX == 81 && PlayerData.instance.Load_Tutorial_Done)
		        {
			        posX += 9;
		        }
		        else if (posX == 90)
		        {
					// All ten steps have passed. This stops the stage, clears every load flag so a
					// later load starts from false, and marks the data stage done. posX stays at
					// 90 until the scene change begins.
					IsReadyLoadData = false;

					PlayerData.instance.isLoadAuthData_Done = false;
					PlayerData.instance.Load_CampaignData_Done = false;
					PlayerData.instance.Load_InitHaveSlot_Done = false;
					PlayerData.instance.Load_ReadySlot_Done = false;
					PlayerData.instance.Load_HaveSlot_Done = false;
					PlayerData.instance.Load_Have_inventory_Done = false;
					PlayerData.instance.Load_Stack_rewardItem_Done = false;
					PlayerData.instance.Load_PartySlot_Done = false;
					PlayerData.instance.Load_Essence_Done = false;
					PlayerData.instance.Load_Tutorial_Done = false;
					IsLoadData = true;
		        }

		}
		else if(IsReadyLoadData && GameMain.instance.bNetworkPlayerData)
		{
					// Network mode skips the step-by-step wait, so the bar stays where it was (0
					// after OnInit) until the scene change begins. The flags are cleared the same
					// way.
					IsReadyLoadData = false;
					
					PlayerData.instance.isLoadAuthData_Done = false;
					PlayerData.instance.Load_CampaignData_Done = false;
					PlayerData.instance.Load_InitHaveSlot_Done = false;
					PlayerData.instance.Load_ReadySlot_Done = false;
					PlayerData.instance.Load_HaveSlot_Done = false;
					PlayerData.instance.Load_Have_inventory_Done = false;
					PlayerData.instance.Load_Stack_rewardItem_Done = false;
					PlayerData.instance.Load_PartySlot_Done = false;
					PlayerData.instance.Load_Essence_Done = false;
					PlayerData.instance.Load_Tutorial_Done = false;
					IsLoadData = true;
		}

		

        // Both stages must be finished; IsLoadGame keeps this branch from starting a second
        // coroutine on later frames.
        if (IsLoadData && IsLoadGame == false && this.guardianshowDone)
        {
            IsLoadGame = true;
            posX = 100;
            this.StartCoroutine( this.StartLoad() );
        }

        // fillAmount runs from 0 to 1, so posX 45 gives 0.45 and the label reads 45.
        progressbar.fillAmount = posX*0.01f;
        progressbar_label.text = posX.ToString() ;
    }

    /// <summary>
    /// Stores both parties and the summon unit, recomputes each party's vitality, attack and
    /// defense totals, fills the league item slots, and calls Rebuild to draw everything. The lists
    /// are stored by reference, so Rebuild's trimming also shortens the caller's lists.
    /// </summary>
    public void Set(List<CharactorUI> _party1, List<CharactorUI> _party2, CharactorUI _SummonUnit)
    {
        party1 = _party1;
        party2 = _party2;
        SummonUnit = _SummonUnit;

        party1_vital_val = 0;
        party1_atk_val = 0;
        party1_def_val = 0;

        party2_vital_val = 0;
        party2_atk_val = 0;
        party2_def_val = 0;

		
		
		//1.1 수정
        foreach(CharactorUI c in _party1)
        {
            // Item bonuses for this one character, reset for each character.
            float addV = 0;
            float addA = 0;
            float addD = 0;
           
            // Each item adds to at most one stat, chosen by StatEffected. The star chooses the
            // value: star 0 uses StatBase, Star1 to Star5 use Stat1Star to Stat5Star, and any
            // other star adds nothing.
            foreach(ItemUI _it in c.heroinven.item)
            {
                ItemData idata = PlayerData.instance.itemDB.GetItemData(_it.itemID);
				
                // Items with no entry in the item database are skipped.
                if(idata == null)
                    continue;
					
                if(idata.StatEffected == EUnitStatistic.USTAT_VITATLITY)
                {
                    if((int)_it.star == 0) addV += idata.StatBase;
                    else if(_it.star == ItemStar.Star1) addV += idata.Stat1Star;
                    else if(_it.star == ItemStar.Star2) addV += idata.Stat2Star;
                    else if(_it.star == ItemStar.Star3) addV += idata.Stat3Star;    
                    else if(_it.star == ItemStar.Star4) addV += idata.Stat4Star;
                    else if(_it.star == ItemStar.Star5) addV += idata.Stat5Star;
                }
                if(idata.StatEffected == EUnitStatistic.USTAT_DAMAGE)
                {
                    if((int)_it.star == 0) addA += idata.StatBase;
                    else if(_it.star == ItemStar.Star1) addA += idata.Stat1Star;
                    else if(_it.star == ItemStar.Star2) addA += idata.Stat2Star;
                    else if(_it.star == ItemStar.Star3) addA += idata.Stat3Star;    
                    else if(_it.star == ItemStar.Star4) addA += idata.Stat4Star;
                    else if(_it.star == ItemStar.Star5) addA += idata.Stat5Star;
                }
                if(idata.StatEffected ==EUnitStatistic.USTAT_DEFENSE)
                {
                    if((int)_it.star == 0) addD += idata.StatBase;
                    else if(_it.star == ItemStar.Star1) addD += idata.Stat1Star;
                    else if(_it.star == ItemStar.Star2) addD += idata.Stat2Star;
                    else if(_it.star == ItemStar.Star3) addD += idata.Stat3Star;    
                    else if(_it.star == ItemStar.Star4) addD += idata.Stat4Star;
                    else if(_it.star == ItemStar.Star5) addD += idata.Stat5Star;
                }
            }
            // Example: VITAL 100, VITAL_ADD 20 and one vitality item at Star2 with Stat2Star 15
            // add 135 to the party vitality.
            party1_vital_val += c.VITAL + c.VITAL_ADD + addV;
            party1_atk_val += c.ATK + c.ATK_ADD + addA;
            party1_def_val += c.DEF + c.DEF_ADD + addD;

            // Because this is inside the loop, an empty first party leaves IsReadyLoadData
            // unchanged.
            IsReadyLoadData = true;
        }

        // Same totals for the second party; this loop does not touch IsReadyLoadData.
        foreach(CharactorUI c in _party2)
        {
            float addV = 0;
            float addA = 0;
            float addD = 0;
           
            foreach(ItemUI _it in c.heroinven.item)
            {
                ItemData idata = PlayerData.instance.itemDB.GetItemData(_it.itemID);
                if(idata == null)
                    continue;
                if(idata.StatEffected == EUnitStatistic.USTAT_VITATLITY)
                {
                    if((int)_it.star == 0) addV += idata.StatBase;
                    else if(_it.star == ItemStar.Star1) addV += idata.Stat1Star;
                    else if(_it.star == ItemStar.Star2) addV += idata.Stat2Star;
                    else if(_it.star == ItemStar.Star3) addV += idata.Stat3Star;    
                    else if(_it.star == ItemStar.Star4) addV += idata.Stat4Star;
                    else if(_it.star == ItemStar.Star5) addV += idata.Stat5Star;
                }
                if(idata.StatEffected == EUnitStatistic.USTAT_DAMAGE)
                {
                    if((int)_it.star == 0) addA += idata.StatBase;
                    else if(_it.star == ItemStar.Star1) addA += idata.Stat1Star;
                    else if(_it.star == ItemStar.Star2) addA += idata.Stat2Star;
                    else if(_it.star == ItemStar.Star3) addA += idata.Stat3Star;    
                    else if(_it.star == ItemStar.Star4) addA += idata.Stat4Star;
                    else if(_it.star == ItemStar.Star5) addA += idata.Stat5Star;
                }
                if(idata.StatEffected ==EUnitStatistic.USTAT_DEFENSE)
                {
                    if((int)_it.star == 0) addD += idata.StatBase;
                    else if(_it.star == ItemStar.Star1) addD += idata.Stat1Star;
                    else if(_it.star == ItemStar.Star2) addD += idata.Stat2Star;
                    else if(_it.star == ItemStar.Star3) addD += idata.Stat3Star;    
                    else if(_it.star == ItemStar.Star4) addD += idata.Stat4Star;
                    else if(_it.star == ItemStar.Star5) addD += idata.Stat5Star;
                }
            }
            party2_vital_val += c.VITAL + c.VITAL_ADD + addV;
            party2_atk_val += c.ATK + c.ATK_ADD + addA;
            party2_def_val += c.DEF + c.DEF_ADD + addD;
        }
        
        party1_LeagueItems.Clear();
        party1_LeagueItems = PlayerData.instance.LeagueInventory.GetHaveLeagueItems_inBattle();
        // Every slot is emptied first, so slots beyond this battle's item count show nothing from
        // an earlier call. Items past the last slot are dropped.
        for (int i = 0; i < party1_LeagueItemSlots.Count; ++i)
            party1_LeagueItemSlots[i].Set(null);
        for (int i = 0; i < party1_LeagueItems.Count; ++i)
        {
            if (i < party1_LeagueItemSlots.Count)
            {
                party1_LeagueItemSlots[i].Set(party1_LeagueItems[i]);
            }
        }

        party2_LeagueItems.Clear();
        // Only the opponent's owned items (level above 0) that are OrderCloak, OrderSwords or
        // OrderNecklace are shown.
        foreach (LeagueItem li in GameMain.instance.oppLeagueItems)
        {
            if (li.lev > 0)
            {
                if (li.leagueitemID == LeagueItemID.OrderCloak
                    || li.leagueitemID == LeagueItemID.OrderSwords
                    || li.leagueitemID == LeagueItemID.OrderNecklace)
                    party2_LeagueItems.Add(li);
            }
        }

        for (int i = 0; i < party2_LeagueItemSlots.Count; ++i)
            party2_LeagueItemSlots[i].Set(null);
        for (int i = 0; i < party2_LeagueItems.Count; ++i)
        {
            if (i < party2_LeagueItemSlots.Count)
            {
                party2_LeagueItemSlots[i].Set(party2_LeagueItems[i]);
            }
        }
        

        this.Rebuild();
    }

    /// <summary>
    /// Pushes the stored data into the widgets. It refreshes the league slots, trims both parties,
    /// and fills each member's icon, rarity star and level. It then sets each side's guardian art,
    /// totals and profile labels, picks the team icons, clears the load and guardian flags, and
    /// refreshes the guardian stars. Because the load flags are cleared here, Update's single-mode
    /// steps wait for flags set after this call.
    /// </summary>
    void Rebuild()
    {
        for (int i = 0; i < party1_LeagueItemSlots.Count; ++i)
            party1_LeagueItemSlots[i].Rebuild();
        for (int i = 0; i < party2_LeagueItemSlots.Count; ++i)
            party2_LeagueItemSlots[i].Rebuild();

        // Removes from the end while the index is above 5, so a party of 8 keeps indices 0 to 5,
        // which is six members.
        if(party1.Count > 5)
        {
            for(int i= party1.Count-1; i >5; i--)
            {
                party1.RemoveAt(i);
            }
        }

        for (int i = 0; i < this.party1.Count; i++)
        {
            if (this.party1.Count > i)
            {
                this.party1_icon[i].alpha = 1;
                this.party1_icon[i].spriteName = party1[i].spriteName;

                // Common maps to star1, and so on up to Legendary, which maps to star6; any other
                // rarity hides the star.
                if (party1[i].rarity == Rarity.Common)
                {
                    party1_rarity[i].alpha = 1;
                    party1_rarity[i].spriteName = "star1";
                }
                else if (party1[i].rarity == Rarity.Veteran)
                {
                    party1_rarity[i].alpha = 1;
                    party1_rarity[i].spriteName = "star2";
                }
                else if (party1[i].rarity == Rarity.Elite)
                {
                    party1_rarity[i].alpha = 1;
                    party1_rarity[i].spriteName = "star3";
                }
                else if (party1[i].rarity == Rarity.Ace)
                {
                    party1_rarity[i].alpha = 1;
                    party1_rarity[i].spriteName = "star4";
                }
                else if (party1[i].rarity == Rarity.Hero)
                {
                    party1_rarity[i].alpha = 1;
                    party1_rarity[i].spriteName = "star5";
                }
                else if (party1[i].rarity == Rarity.Legendary)
                {
                    party1_rarity[i].alpha = 1;
                    party1_rarity[i].spriteName = "star6";
                }
                else
                {
                    party1_rarity[i].alpha = 0;
                }

                this.party1_lev[i].alpha = 1;
                // Shown as, for example, Lv12.
                this.party1_lev[i].text = "Lv" + party1[i].lev.ToString();
            }
        }

        // The guardian art sprite name is the prefix followed by the guardian ID's ToString.
        this.party1guardian.spriteName = "guardian_illust_" + GameMain.instance.myPartyGuardianID.ToString();
        // The float totals are cast to int, which drops fractions: 134.7 shows as 134.
        this.party1_vital.text = ((int)party1_vital_val).ToString();
        this.party1_atk.text = ((int)party1_atk_val).ToString();
        this.party1_def.text = ((int)party1_def_val).ToString();
        this.party1_name.text = PlayerData.instance.Playername;
        this.party1_score.text = ((int)PlayerData.instance.elo).ToString();
        this.party1_rank.text = PlayerData.instance.ranking.ToString();
        this.party1_partyname.text = GameMain.instance.myPartyName;
        this.party1_partytalk.text = GameMain.instance.myPartyTalk;
        // The summon icon sits 1.3 units to the right of the parent of the last member's icon, so
        // a summon needs party1 to hold at least one member.
        if (this.SummonUnit != null)
        {
            Vector3 offset = this.party1_icon[party1.Count - 1].transform.parent.localPosition;
            SummonUnit_icon.transform.localPosition = new Vector3(offset.x + 1.3f, offset.y, offset.z);
            this.SummonUnit_icon.alpha = 1;
            this.SummonUnit_icon.spriteName = SummonUnit.spriteName;
        }
        if(party2.Count > 5)
        {
            for(int i= party2.Count-1; i >5; i--)
            {
                party2.RemoveAt(i);
            }
        }
        for (int i = 0; i < this.party2.Count; i++)
        {
            if (this.party2.Count > i)
            {
                this.party2_icon[i].alpha = 1;
                // Opponent icons come from CharactorUI.ConvertUI on the unit ID rather than from
                // the stored spriteName.
                this.party2_icon[i].spriteName = CharactorUI.ConvertUI(party2[i].unitID);

                if (party2[i].rarity == Rarity.Common)
                {
                    party2_rarity[i].alpha = 1;
                    party2_rarity[i].spriteName = "star1";
                }
                else if (party2[i].rarity == Rarity.Veteran)
                {
                    party2_rarity[i].alpha = 1;
                    party2_rarity[i].spriteName = "star2";
                }
                else if (party2[i].rarity == Rarity.Elite)
                {
                    party2_rarity[i].alpha = 1;
                    party2_rarity[i].spriteName = "star3";
                }
                else if (party2[i].rarity == Rarity.Ace)
                {
                    party2_rarity[i].alpha = 1;
                    party2_rarity[i].spriteName = "star4";
                }
                else if (party2[i].rarity == Rarity.Hero)
                {
                    party2_rarity[i].alpha = 1;
                    party2_rarity[i].spriteName = "star5";
                }
                else if (party2[i].rarity == Rarity.Legendary)
                {
                    party2_rarity[i].alpha = 1;
                    party2_rarity[i].spriteName = "star6";
                }
                else
                {
                    party2_rarity[i].alpha = 0;
                }
                this.party2_lev[i].alpha = 1;
                this.party2_lev[i].text = "Lv" + party2[i].lev.ToString();
            }
        }

        this.party2guardian.spriteName = "guardian_illust_" + GameMain.instance.oppPartyGuardianID.ToString();
        this.party2_vital.text = ((int)party2_vital_val).ToString();
        this.party2_atk.text = ((int)party2_atk_val).ToString();
        this.party2_def.text = ((int)party2_def_val).ToString();

        this.party2_name.text = GameMain.instance.oppName;
        PlayerData.instance._currentEnemyName = GameMain.instance.oppName;
        this.party2_score.text = ((int)GameMain.instance.oppElo).ToString();
        this.party2_rank.text = GameMain.instance.oppRanking.ToString();
        this.party2_partyname.text = GameMain.instance.oppPartyName;
        this.party2_partytalk.text = GameMain.instance.oppPartyTalk;
        // The player's own team number is the index of the first true entry in PartyslotbMain, or
        // -1 if there is none.
        int my_partyIdx = -1;
        for (int idx = 0; idx < PlayerData.instance.PartyslotbMain.Count; ++idx)
        {
            if (PlayerData.instance.PartyslotbMain[idx] == true)
            {
                my_partyIdx = idx;
                break;
            }
        }

        // Indices 0 to 4 map to team_icon_1 to team_icon_5. Any other value, including -1, leaves
        // the previous sprite in place.
        switch (my_partyIdx)
        {
            case 0:
                this.party1icon.spriteName = "team_icon_1";
            break;
            case 1:
                this.party1icon.spriteName = "team_icon_2";
            break;
            case 2:
                this.party1icon.spriteName = "team_icon_3";
            break;
            case 3:
                this.party1icon.spriteName = "team_icon_4";
            break;
            case 4:
                this.party1icon.spriteName = "team_icon_5";
            break;
        }
        // The opponent's team icon uses the same mapping on oppPartyidx.
        switch (GameMain.instance.oppPartyidx)
        {
            case 0:
                this.party2icon.spriteName = "team_icon_1";
            break;
            case 1:
                this.party2icon.spriteName = "team_icon_2";
            break;
            case 2:
                this.party2icon.spriteName = "team_icon_3";
            break;
            case 3:
                this.party2icon.spriteName = "team_icon_4";
            break;
            case 4:
                this.party2icon.spriteName = "team_icon_5";
            break;
        }

        // Cleared so that Update's single-mode steps count only loads that finish after this
        // point.
        PlayerData.instance.isLoadAuthData_Done = false;
        PlayerData.instance.Load_CampaignData_Done = false;
        PlayerData.instance.Load_InitHaveSlot_Done = false;
        PlayerData.instance.Load_ReadySlot_Done = false;
        PlayerData.instance.Load_HaveSlot_Done = false;
        PlayerData.instance.Load_Have_inventory_Done = false;
        PlayerData.instance.Load_Stack_rewardItem_Done = false;
        PlayerData.instance.Load_PartySlot_Done = false;
        PlayerData.instance.Load_Essence_Done = false;
        PlayerData.instance.Load_Tutorial_Done = false;
        // Makes Update wait for a fresh GuardianShow run.
        guardianshowDone = false;

        this.Set_GuardianStarIcon();
    }
    /// <summary>
    /// Turns on the first N star icons for each side, where N is the level CalcLevel derives from
    /// PlayerData's Guardian_exp entry for that side's guardian ID. For example, level 3 with five
    /// icons shows three and hides two. Both sides read the same Guardian_exp array.
    /// </summary>
    public void Set_GuardianStarIcon()
    {
        float guardEXP = PlayerData.instance.Guardian_exp[(int)GameMain.instance.myPartyGuardianID];
        int myguardSlotlevel = GuardianUI.CalcLevel((int)guardEXP);

        float oppguardEXP = PlayerData.instance.Guardian_exp[(int)GameMain.instance.oppPartyGuardianID];
        int oppguardSlotlevel = GuardianUI.CalcLevel((int)oppguardEXP);

        // The loop runs over the first list's count and indexes the second list with the same i.
        for(int i= 0;i < part1GuardianStarIconList.Count;i++)
        {
            if (i < myguardSlotlevel)
                this.part1GuardianStarIconList[i].gameObject.SetActiveRecursively(true);
            else
                this.part1GuardianStarIconList[i].gameObject.SetActiveRecursively(false);

            if (i < oppguardSlotlevel)
                this.part2GuardianStarIconList[i].gameObject.SetActiveRecursively(true);
            else
                this.part2GuardianStarIconList[i].gameObject.SetActiveRecursively(false);

        }
    }
    /// <summary>
    /// Starts the guardian animation; Update's scene change waits for it to finish.
    /// </summary>
    public void GuardianShow()
    {
        this.StartCoroutine(this.Show_Gardian());
    }

    /// <summary>
    /// Waits one frame, then opens the player's guardian window. After 0.5 s it opens the
    /// opponent's, and after another 0.5 s it shrinks the battle icon to 0.4 over 0.3 s. The show
    /// is marked done about 1.3 s after the start.
    /// </summary>
    public IEnumerator Show_Gardian()
    {
        yield return null;
        
        party1GuardianShowMan.ShowWindow();
        yield return new WaitForSeconds(0.5f);
        party2GuardianShowMan.ShowWindow();
        yield return new WaitForSeconds(0.5f);

        iTween.ScaleTo(BattleIconTran, new Vector3(0.4f, 0.4f, 0.4f), 0.3f);
        yield return new WaitForSeconds(0.3f);

        guardianshowDone = true;
    }

    /// <summary>
    /// Sets the battle BGM from PlayerData.bgmCnt: 0 plays the "legion" clip, 2 stops the music,
    /// and any other value leaves it unchanged. It then switches off every listed mode and popup
    /// flag in PlayerData.
    /// </summary>
    public void OnStart()
    {
        if (SoundManager.instance != null
        && PlayerData.instance.bgmCnt == 0)
        {
            SoundManager.instance.PlayBGMAudioProcess(SoundManager.instance.GetBGAudioClip("legion"), false, true);
        }
        else if (SoundManager.instance != null
             && PlayerData.instance.bgmCnt == 2)
        {
            SoundManager.instance.StopBGMAudio();
        }

        PlayerData.instance.Cutain_Close = false;
        PlayerData.instance.stackitem_showing = false;
        PlayerData.instance.stackunit_showing = false;
        PlayerData.instance.partyActMode = false;
        PlayerData.instance.partyEditorMode = false;
        PlayerData.instance.partyDismissMode = false;
        PlayerData.instance.itemRemoveMode = false;
        PlayerData.instance.stageinfoMode = false;
        PlayerData.instance.itemEditMode = false;
        PlayerData.instance.machinemode = false;
        PlayerData.instance.unitsearchmode = false;
        PlayerData.instance.unitsearchplacemode = false;
        PlayerData.instance.exammode = false;
        PlayerData.instance.workdonemode = false;
        PlayerData.instance.tutorialmode = false;
        PlayerData.instance.DayChancemode = false;
        PlayerData.instance.CareerChoicemode = false;
        PlayerData.instance.Unitinfomode = false;
        PlayerData.instance.levelupUnitmode = false;
        PlayerData.instance.TutorialRewordmode = false;
        PlayerData.instance.RandomSlotmode = false;
        PlayerData.instance.FinancialTroublemode = false;
        PlayerData.instance.Personainfomode = false;
        PlayerData.instance.Reportmode = false;
        PlayerData.instance.PartyNameChange = false;
        PlayerData.instance.Storemode = false;
        PlayerData.instance.Achivementmode = false;
        PlayerData.instance.GuardianManagermode = false;
        PlayerData.instance.LeagueInfomode = false;
        PlayerData.instance.FriendManagermode = false;
        PlayerData.instance.RankManagermode = false;
        PlayerData.instance.LeagueDefineInfomode = false;
        PlayerData.instance.LeagueTierUpConfirmmode = false;
        PlayerData.instance.ServerGiftmode = false;
    }
}
