/*
 * Drives the loading screen shown before a local battle. OnInit restarts the tip, resets progress
 * and hides all party widgets. Set takes both parties and an optional summon unit, sums each
 * party's vitality, attack and defense from unit and item stats, and fills the league item slots.
 * It then raises IsReadyLoadData and calls Rebuild, which draws the stage header, background,
 * icons, rarity stars and totals. Update then polls the PlayerData load-done flags, moving posX
 * from 0 to 90 in steps of 9, or skips straight to done when GameMain.bNetworkPlayerData is set.
 * It starts StartLoad once, which waits four seconds and changes to PlayerData.TargetScene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LoadingManforLocalBattle : MonoBehaviour
{
    private AsyncOperation async;
    public TipManager tipMan;

    /// <summary>
    /// Raised at the end of Set; while true, Update advances the load progress. Update clears it
    /// when progress reaches 90, or at once on the network path.
    /// </summary>
    private bool IsReadyLoadData;
    /// <summary>
    /// Becomes true once every load step has passed; together with IsLoadGame it starts the
    /// scene-change coroutine.
    /// </summary>
    private bool IsLoadData;
    public bool bIsPreloadDone;
    private bool IsPreLoadParties = true;

    /// <summary>
    /// Guards StartLoad so it starts only once per OnInit; OnInit sets it back to false.
    /// </summary>
    private bool IsLoadGame;
    public UILabel actname;
    public UILabel stagename;
    public UISprite stageState;
    public UILabel stageState_label;
    public Renderer BG;

    /// <summary>
    /// Load progress counter: 0, 9, 18 … 90 as each PlayerData load flag turns true, then 100 once
    /// the scene change is scheduled. OnInit resets it to 0.
    /// </summary>
    public int posX;


    /// <summary>
    /// Replaced by the caller's list in Set. Rebuild removes entries from this same list object.
    /// </summary>
    public List<CharactorUI> party1 = new List<CharactorUI>();

	[System.NonSerialized]
	public List<EUnitID> team1UnitIDs = new List<EUnitID>();

    public CharactorUI SummonUnit;
    public UISprite SummonUnit_icon;

    public List<CharactorUI> party2 = new List<CharactorUI>();

	[System.NonSerialized]
	public List<EUnitID> team2UnitIDs = new List<EUnitID>();
    
    public List<UISprite> party1_icon = new List<UISprite>();
    public List<UILabel> party1_lev = new List<UILabel>();
    public List<UISprite> party1_rarity = new List<UISprite>();
   
    /// <summary>
    /// Replaced in Set by the list from LeagueInventory.GetHaveLeagueItems_inBattle.
    /// </summary>
    public List<LeagueItem> party1_LeagueItems = new List<LeagueItem>();    
    public List<LeagueItemSlot> party1_LeagueItemSlots = new List<LeagueItemSlot>();

    public UISprite partyicon;

    /// <summary>
    /// Party totals: zeroed and summed in Set, then raised by the summon unit's base stats in
    /// Rebuild before display.
    /// </summary>
    public float party1_vital_val = 0;
    public float party1_atk_val = 0;
    public float party1_def_val = 0;

    public UILabel party1_vital;
    public UILabel party1_atk;
    public UILabel party1_def;

    public List<UISprite> party2_icon = new List<UISprite>();
    public List<UILabel> party2_lev = new List<UILabel>();
    public List<UISprite> party2_rarity = new List<UISprite>();

    public UISprite enemy_icon;
    /// <summary>
    /// Tints for enemy_icon, picked by Set_Color_EnemyNum from the stage's act name; an unmatched
    /// act falls back to white.
    /// </summary>
    public Color act1_EnemyColor = Color.white;
    public Color act2_EnemyColor = Color.white;
    public Color act3_EnemyColor = Color.white;
    public Color act4_EnemyColor = Color.white;
    public Color act5_EnemyColor = Color.white;
    public Color act6_EnemyColor = Color.white;
    public Color act7_EnemyColor = Color.white;

    public List<LeagueItem> party2_LeagueItems = new List<LeagueItem>();
    public List<LeagueItemSlot> party2_LeagueItemSlots = new List<LeagueItemSlot>();

    public float party2_vital_val = 0;
    public float party2_atk_val = 0;
    public float party2_def_val = 0;

    public UILabel party2_vital;
    public UILabel party2_atk;
    public UILabel party2_def;

    public UISprite illust;

    /// <summary>
    /// Raised by OnInit and cleared on the next Update; no other method here reads it.
    /// </summary>
    public bool bInit = false;

    public void OnAwake()
    {
        // Collects only generation 0 of the managed heap.
        System.GC.Collect(0);
    }

    /// <summary>
    /// Must run before Set for each battle. It resets progress and the load flags so Update's
    /// sequence can run again, and hides the party icons, levels and stars. It also blanks the stat
    /// labels so nothing from an earlier battle shows before Rebuild fills them.
    /// </summary>
    public void OnInit()
    {
        tipMan.OnStart();

        bInit = true;

        posX = 0;

        IsPreLoadParties = true;
        IsLoadData = false;
        IsLoadGame = false;

        foreach (UISprite icon in party1_icon)
            icon.alpha = 0;

        foreach (UILabel lev in party1_lev)
            lev.alpha = 0;

        foreach (UISprite rar in party1_rarity)
            rar.alpha = 0;

        SummonUnit_icon.alpha = 0;        

        party1_vital.text = string.Empty;
        party1_atk.text = string.Empty;
        party1_def.text = string.Empty;

        foreach (UISprite icon in party2_icon)
            icon.alpha = 0;

        foreach (UILabel lev in party2_lev)
            lev.alpha = 0;

        foreach (UISprite rar in party2_rarity)
            rar.alpha = 0;

        party2_vital.text = string.Empty;
        party2_atk.text = string.Empty;
        party2_def.text = string.Empty;   
    }

    /// <summary>
    /// Started once from Update. WaitForSeconds uses scaled time, so the four-second pause
    /// stretches or stops with Time.timeScale. After it, SceneChangeManager switches to
    /// PlayerData.TargetScene.
    /// </summary>
    public IEnumerator StartLoad()
    {
        yield return new WaitForSeconds(4);
        SceneChangeManager.instance.SceneChange(PlayerData.instance.TargetScene);
    }

    /// <summary>
    /// Each frame checks the load state that Set armed. On the local path, progress moves at most
    /// one step per frame because the checks form an else-if chain. Even if all flags are already
    /// true, reaching 90 and finishing takes eleven frames. Example: auth and campaign flags both
    /// true gives 0→9 this frame and 9→18 the next.
    /// </summary>
    void Update()
    {
        if (bInit)
            bInit = false;

        if (IsReadyLoadData && !GameMain.instance.bNetworkPlayerData)
        {
            // A step waits until its PlayerData flag is true; posX stays put until then.
            if (posX == 0 && PlayerData.instance.isLoadAuthData_Done)
                posX += 9;

            else if (posX == 9 && PlayerData.instance.Load_CampaignData_Done)
                posX += 9;

            else if (posX == 18 && PlayerData.instance.Load_InitHaveSlot_Done)
                posX += 9;

            else if (posX == 27 && PlayerData.instance.Load_ReadySlot_Done)
                posX += 9;

            else if (posX == 36 && PlayerData.instance.Load_HaveSlot_Done)
                posX += 9;

            else if (posX == 45 && PlayerData.instance.Load_Have_inventory_Done)
                posX += 9;

            else if (posX == 54 && PlayerData.instance.Load_Stack_rewardItem_Done)
                posX += 9;

            else if (posX == 63 && (PlayerData.instance.Load_PartySlot_Done || !PlayerData.instance.Load_PartySlot_Done))
                posX += 9;

            else if (posX == 72 && PlayerData.instance.Load_Essence_Done)
                posX += 9;

            else if (posX == 81 && (PlayerData.instance.Load_Tutorial_Done))
                posX += 9;

            else if (posX == 90)
            {
                // Clears every load flag so the next load run starts from false, then marks the
                // data as loaded.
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
        else if (IsReadyLoadData && GameMain.instance.bNetworkPlayerData)
        {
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

        // Runs once: IsLoadGame blocks further starts and posX jumps to 100 as the final progress
        // value.
        if (IsLoadData && !IsLoadGame)
        {
            IsLoadGame = true;
            posX = 100;
            StartCoroutine(StartLoad());
        }
    }

    /// <summary>
    /// Gets the act name for the current Stageidx from StageManager and compares it with "Act1" to
    /// "Act7". Any other name, including an empty one, leaves the icon white. Rebuild calls this
    /// only for ordinary stages.
    /// </summary>
    public void Set_Color_EnemyNum()
    {
        string actidx = StageManager.Get_ActName((StageID)PlayerData.instance.Stageidx);

        if(actidx == "Act1")
        {
            enemy_icon.color = act1_EnemyColor;

        }
        else if (actidx == "Act2")
        {
            enemy_icon.color = act2_EnemyColor;
        }
        else if (actidx == "Act3")
        {
            enemy_icon.color = act3_EnemyColor;
        }
        else if (actidx == "Act4")
        {
            enemy_icon.color = act4_EnemyColor;
        }
        else if (actidx == "Act5")
        {
            enemy_icon.color = act5_EnemyColor;
        }
        else if (actidx == "Act6")
        {
            enemy_icon.color = act6_EnemyColor;
        }
        else if (actidx == "Act7")
        {
            enemy_icon.color = act7_EnemyColor;
        }
        else
        {
            enemy_icon.color = Color.white;
        }
    }

    /// <summary>
    /// Stores the lists by reference, so Rebuild's trimming changes the caller's lists. It computes
    /// both parties' stat totals and loads the league item slots. Then it raises IsReadyLoadData
    /// and calls Rebuild, so the load sequence in Update starts on the following frame.
    /// </summary>
    public void Set(List<CharactorUI> _party1, List<CharactorUI> _party2, CharactorUI _SummonUnit)
    {
        party1 = _party1;
        party2 = _party2;
        SummonUnit = _SummonUnit;
       
        //party 1 

        party1_vital_val = 0;
        party1_atk_val = 0;
        party1_def_val = 0;

        party2_vital_val = 0;
        party2_atk_val = 0;
        party2_def_val = 0;

        // For each unit, item bonuses are summed per stat by the item's star level, then added to
        // the unit's base and bonus stats. Example: VITAL 100, VITAL_ADD 20 and a vitality item at
        // Star2 with Stat2Star 15 adds 135 to the vitality total.
        foreach (CharactorUI uCharUI in _party1)
        {
            float item_vital_val = 0;
            float item_atk_val = 0;
            float item_def_val = 0;

            foreach (ItemUI iu in uCharUI.heroinven.item)
            {
                // Party 1 ignores items whose ID cast to int is above 2000; the party 2 loop has
                // no such filter.
                if ((int)iu.itemID > 2000)
                    continue;

                // Items with no database entry contribute nothing.
                ItemData data = PlayerData.instance.itemDB.GetItemData(iu.itemID);
                if (data == null)
                    continue;

                // A star value outside Base to Star5 adds nothing. An item adds only to the one
                // stat named by StatEffected.
                if (data.StatEffected == EUnitStatistic.USTAT_VITATLITY)
                {
                    if (iu.star == ItemStar.Base)
                        item_vital_val += data.StatBase;
                    else if (iu.star == ItemStar.Star1)
                        item_vital_val += data.Stat1Star;
                    else if (iu.star == ItemStar.Star2)
                        item_vital_val += data.Stat2Star;
                    else if (iu.star == ItemStar.Star3)
                        item_vital_val += data.Stat3Star;
                    else if (iu.star == ItemStar.Star4)
                        item_vital_val += data.Stat4Star;
                    else if (iu.star == ItemStar.Star5)
                        item_vital_val += data.Stat5Star;
                }

                if (data.StatEffected == EUnitStatistic.USTAT_DAMAGE)
                {
                    if (iu.star == ItemStar.Base)
                        item_atk_val += data.StatBase;
                    else if (iu.star == ItemStar.Star1)
                        item_atk_val += data.Stat1Star;
                    else if (iu.star == ItemStar.Star2)
                        item_atk_val += data.Stat2Star;
                    else if (iu.star == ItemStar.Star3)
                        item_atk_val += data.Stat3Star;
                    else if (iu.star == ItemStar.Star4)
                        item_atk_val += data.Stat4Star;
                    else if (iu.star == ItemStar.Star5)
                        item_atk_val += data.Stat5Star;
                }

                if (data.StatEffected == EUnitStatistic.USTAT_DEFENSE)
                {
                    if (iu.star == ItemStar.Base)
                        item_def_val += data.StatBase;
                    else if (iu.star == ItemStar.Star1)
                        item_def_val += data.Stat1Star;
                    else if (iu.star == ItemStar.Star2)
                        item_def_val += data.Stat2Star;
                    else if (iu.star == ItemStar.Star3)
                        item_def_val += data.Stat3Star;
                    else if (iu.star == ItemStar.Star4)
                        item_def_val += data.Stat4Star;
                    else if (iu.star == ItemStar.Star5)
                        item_def_val += data.Stat5Star;
                }
            }

            // In challenge mode the totals are overwritten with the ChallengeMode totals on every
            // unit, so per-unit values are ignored. With an empty party 1 the totals stay 0.
            if (PlayerData.instance.GetSetChallengeModeBattleFalg)
            {
                party1_vital_val = ChallengeMode.ChallengeMode_TotalHP;
                party1_atk_val = ChallengeMode.ChallengeMode_TotalATK;
                party1_def_val = ChallengeMode.ChallengeMode_TotalDEF;
            }
            else
            {
                party1_vital_val += (uCharUI.VITAL + uCharUI.VITAL_ADD + item_vital_val);
                party1_atk_val += (uCharUI.ATK + uCharUI.ATK_ADD + item_atk_val);
                party1_def_val += (uCharUI.DEF + uCharUI.DEF_ADD + item_def_val);
            }            
        }

        //party 2 
        foreach (CharactorUI uCharUI in _party2)
        {
            float item_vital_val = 0;
            float item_atk_val = 0;
            float item_def_val = 0;

            // Every item with a database entry counts here, whatever its ID.
            foreach (ItemUI iu in uCharUI.heroinven.item)
            {
                ItemData data = PlayerData.instance.itemDB.GetItemData(iu.itemID);

                if (data == null)
                    continue;

                if (data.StatEffected == EUnitStatistic.USTAT_VITATLITY)
                {
                    if (iu.star == ItemStar.Base)
                        item_vital_val += data.StatBase;
                    else if (iu.star == ItemStar.Star1)
                        item_vital_val += data.Stat1Star;
                    else if (iu.star == ItemStar.Star2)
                        item_vital_val += data.Stat2Star;
                    else if (iu.star == ItemStar.Star3)
                        item_vital_val += data.Stat3Star;
                    else if (iu.star == ItemStar.Star4)
                        item_vital_val += data.Stat4Star;
                    else if (iu.star == ItemStar.Star5)
                        item_vital_val += data.Stat5Star;
                }

                if (data.StatEffected == EUnitStatistic.USTAT_DAMAGE)
                {
                    if (iu.star == ItemStar.Base)
                        item_atk_val += data.StatBase;
                    else if (iu.star == ItemStar.Star1)
                        item_atk_val += data.Stat1Star;
                    else if (iu.star == ItemStar.Star2)
                        item_atk_val += data.Stat2Star;
                    else if (iu.star == ItemStar.Star3)
                        item_atk_val += data.Stat3Star;
                    else if (iu.star == ItemStar.Star4)
                        item_atk_val += data.Stat4Star;
                    else if (iu.star == ItemStar.Star5)
                        item_atk_val += data.Stat5Star;
                }

                if (data.StatEffected == EUnitStatistic.USTAT_DEFENSE)
                {
                    if (iu.star == ItemStar.Base)
                        item_def_val += data.StatBase;
                    else if (iu.star == ItemStar.Star1)
                        item_def_val += data.Stat1Star;
                    else if (iu.star == ItemStar.Star2)
                        item_def_val += data.Stat2Star;
                    else if (iu.star == ItemStar.Star3)
                        item_def_val += data.Stat3Star;
                    else if (iu.star == ItemStar.Star4)
                        item_def_val += data.Stat4Star;
                    else if (iu.star == ItemStar.Star5)
                        item_def_val += data.Stat5Star;
                }
            }

            // Party 2 always sums per unit, challenge mode or not.
            party2_vital_val += (uCharUI.VITAL + uCharUI.VITAL_ADD + item_vital_val);
            party2_atk_val += (uCharUI.ATK + uCharUI.ATK_ADD + item_atk_val);
            party2_def_val += (uCharUI.DEF + uCharUI.DEF_ADD + item_def_val);
        }

        party1_LeagueItems.Clear();

        party1_LeagueItems = PlayerData.instance.LeagueInventory.GetHaveLeagueItems_inBattle();

        // All slots are emptied first so slots past the new item count show nothing. Items beyond
        // the slot count are not shown.
        for (int i=0; i < party1_LeagueItemSlots.Count; i++)
        {
            party1_LeagueItemSlots[i].Set(null);
        }

        for (int i = 0; i < party1_LeagueItems.Count; i++)
        {
            if(i< party1_LeagueItemSlots.Count)
             party1_LeagueItemSlots[i].Set(party1_LeagueItems[i]);
        }       

        party2_LeagueItems.Clear();
        // Keeps only opponent items with level above 0 and one of the three Order IDs; the order
        // of currentStageOppLeagueItem decides slot order.
        foreach(LeagueItem item in PlayerData.instance.currentStageOppLeagueItem)
        {
            if (item.lev > 0)
            {
                if (item.leagueitemID == LeagueItemID.OrderCloak ||
                    item.leagueitemID == LeagueItemID.OrderSwords ||
                    item.leagueitemID == LeagueItemID.OrderNecklace)
                {
                    party2_LeagueItems.Add(item);
                }
            }
        }

        for (int i=0; i< party2_LeagueItemSlots.Count; i++)
        {
            party2_LeagueItemSlots[i].Set(null);
        }

        for (int i = 0; i < party2_LeagueItems.Count; i++)
        {
            if (i < party2_LeagueItemSlots.Count)
                party2_LeagueItemSlots[i].Set(party2_LeagueItems[i]);
        }



        // Arms Update's loading sequence before Rebuild clears the PlayerData load flags; the
        // flags must then turn true again for each step to pass.
        IsReadyLoadData = true;
        Rebuild();
    }
	
	/// <summary>
	/// Redraws the screen from the state Set stored. The header and background branch by priority:
	/// challenge mode, then defend, then dungeon, then stage already reached, then other stages.
	/// After that it fills party icons, stars, totals, the summon icon and the team icon, and
	/// finally clears the PlayerData load flags.
	/// </summary>
	private void Rebuild()
	{
		for (int i = 0; i < party1_LeagueItemSlots.Count; i++) {
			party1_LeagueItemSlots[i].Rebuild();
		}
		for (int i = 0; i < party2_LeagueItemSlots.Count; i++) {
			party2_LeagueItemSlots[i].Rebuild();
		}
		
		// Keeps indices 0 to 5, so at most six units remain. Example: 8 units removes indices 7
		// and 6.
		if (party1.Count > 5)
		{
			for (int i = party1.Count - 1; i > 5; i--)
				party1.RemoveAt(i);
		}

        // The challenge background comes from the stage at ChallengeMode.GetSetRandomStageIndex;
        // the act, stage and state texts are left blank.
        if (PlayerData.instance.GetSetChallengeModeBattleFalg)
        {
            illust.alpha = 0;
            stageState.alpha = 1f;
            stageState.spriteName = "stage_stamp1";
            stageState_label.alpha = 1f;
            stageState_label.text = string.Empty;
            actname.text = string.Empty;
            stagename.text = string.Empty;

            Texture mbackground = PlayerData.instance.stageDB.GetStage_BGObj(ChallengeMode.GetSetRandomStageIndex).GetTexture("_MainTex");
            BG.material.SetTexture("_MainTex", mbackground);
            enemy_icon.alpha = 0;
        }
        else if (PlayerData.instance.bDefend)
        {
            illust.alpha = 0;
            stageState.alpha = 1f;
            stageState.spriteName = "stage_stamp1";
            stageState_label.alpha = 1f;
            stageState_label.text = Localization.instance.Get("Defend_stageinfo");
            actname.text = Localization.instance.Get(StageManager.Get_ActName((StageID)PlayerData.instance.Stageidx).ToString());
            stagename.text = Localization.instance.Get(((StageID)PlayerData.instance.Stageidx).ToString());

            Texture mbackground = PlayerData.instance.stageDB.GetStage_BGObj((StageID)PlayerData.instance.Stageidx).GetTexture("_MainTex");
            BG.material.SetTexture("_MainTex", mbackground);
            enemy_icon.alpha = 0;
        }

        else if (PlayerData.instance.bDungeon)
        {
            illust.alpha = 0;
            stageState.alpha = 1f;
            stageState.spriteName = "dungeon_attack";
            stageState_label.alpha = 1f;
            stageState_label.text = Localization.instance.Get("Dungeon_stageinfo");
            actname.text = Localization.instance.Get(DungeonManager.Get_DungeonName((DungeonID)PlayerData.instance.Dungeonidx).ToString());
            stagename.text = Localization.instance.Get(((DungeonID)PlayerData.instance.Dungeonidx).ToString());

            Texture mbackground = PlayerData.instance.dungeonDB.GetStage_BGObj((DungeonID)PlayerData.instance.Dungeonidx).GetTexture("_MainTex");
            BG.material.SetTexture("_MainTex", mbackground);
            enemy_icon.alpha = 0;
        }

        else if (PlayerData.instance.Stageidx <= PlayerData.instance.currentStageidx)
        {
            illust.alpha = 1;
            illust.spriteName = Get_Actillust((StageID)PlayerData.instance.Stageidx);
            stageState.alpha = 1f;
            stageState.spriteName = "stage_stamp2";
            stageState_label.alpha = 1f;
            stageState_label.text = Localization.instance.Get("Clear_stageinfo");
            actname.text = Localization.instance.Get(StageManager.Get_ActName((StageID)PlayerData.instance.Stageidx).ToString());
            stagename.text = Localization.instance.Get(((StageID)PlayerData.instance.Stageidx).ToString());
            Texture mbackground = PlayerData.instance.stageDB.GetStage_BGObj((StageID)PlayerData.instance.Stageidx).GetTexture("_MainTex");
            BG.material.SetTexture("_MainTex", mbackground);
            enemy_icon.alpha = 1f;

            Set_Color_EnemyNum();
        }
        else
        {
            illust.alpha = 1;
            illust.spriteName = Get_Actillust((StageID)PlayerData.instance.Stageidx);
            stageState.alpha = 1f;
            stageState.spriteName = "stage_stamp3";
            stageState_label.alpha = 1f;
            stageState_label.text = Localization.instance.Get("Retake_stageinfo");
            actname.text = Localization.instance.Get(StageManager.Get_ActName((StageID)PlayerData.instance.Stageidx).ToString());
            stagename.text = Localization.instance.Get(((StageID)PlayerData.instance.Stageidx).ToString());
            Texture mbackground = PlayerData.instance.stageDB.GetStage_BGObj((StageID)PlayerData.instance.Stageidx).GetTexture("_MainTex");
            BG.material.SetTexture("_MainTex", mbackground);
            enemy_icon.alpha = 1f;

            Set_Color_EnemyNum();
        }

        if (party1.Count > 5)
        {
            for (int i = party1.Count - 1; i > 5; i--)
                party1.RemoveAt(i);
        }

        // Icon and level widgets are skipped past their list lengths, but party1_rarity is indexed
        // directly, so it needs an entry for every unit kept. Rarity Common to Legendary maps to
        // star1 to star6, and any other rarity hides the star.
        for (int i = 0; i < party1.Count; i++)
        {
            if (i < party1_icon.Count)
            {
                party1_icon[i].alpha = 1;
                party1_icon[i].spriteName = party1[i].spriteName;
            }

            if (i < party1_lev.Count)
            {
                party1_lev[i].alpha = 1;
                party1_lev[i].text = "Lv" + party1[i].lev;
            }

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
                party1_rarity[i].alpha = 0;
        }
        // Only the summon unit's base VITAL, ATK and DEF are added, with no bonus or item stats,
        // and this happens in challenge mode too.
        if (SummonUnit != null)
        {
            party1_vital_val += SummonUnit.VITAL;
            party1_atk_val += SummonUnit.ATK;
            party1_def_val += SummonUnit.DEF;
        }
        // The int cast truncates, so a total of 1234.9 shows as "1234".
        party1_vital.text = ((int)party1_vital_val).ToString();
        party1_atk.text = ((int)party1_atk_val).ToString();
        party1_def.text = ((int)party1_def_val).ToString();


        if (SummonUnit != null)
        {
            // Places the summon icon 1.3 units right of the parent of the icon for the last party
            // 1 unit. This needs party 1 to be non-empty and party1_icon to reach that index.
            Vector3 targetposition = party1_icon[party1.Count - 1].transform.parent.localPosition;
            SummonUnit_icon.transform.localPosition = new Vector3(targetposition.x + 1.3f, targetposition.y, targetposition.z);
            SummonUnit_icon.alpha = 1;
            SummonUnit_icon.spriteName = SummonUnit.spriteName;
        }
        if (party2.Count > 5)
        {
            for (int i = party2.Count - 1; i > 5; i--)
                party2.RemoveAt(i);
        }

        for (int i = 0; i < party2.Count; i++)
        {
            if (i < party2_icon.Count)
            {
                party2_icon[i].alpha = 1;
                party2_icon[i].spriteName = party2[i].spriteName;
            }

            if (i < party2_lev.Count)
            {
                party2_lev[i].alpha = 1;
                party2_lev[i].text = "Lv" + party2[i].lev;
            }

            // In defend mode party 2 keeps the rarity it arrived with; otherwise rarity is
            // recomputed by Set_Rarity_FromData before the star is chosen.
            if (PlayerData.instance.bDefend)
            {
            }
            else
                party2[i].Set_Rarity_FromData();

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
                party2_rarity[i].alpha = 0;
        }

        party2_vital.text = ((int)party2_vital_val).ToString();
        party2_atk.text = ((int)party2_atk_val).ToString();
        party2_def.text = ((int)party2_def_val).ToString();

        // Takes the first slot flagged as main; with none flagged it stays -1. The switch handles
        // only 0 to 4, so any other value leaves the team icon sprite unchanged.
        int currentpartyslot = -1;

        for (int i = 0; i < PlayerData.instance.PartyslotbMain.Count; i++)
        {
            if (PlayerData.instance.PartyslotbMain[i])
            {
                currentpartyslot = i;
                break;
            }
        }

        switch (currentpartyslot)
        {
            case 0:
                partyicon.spriteName = "team_icon_1";
                break;
            case 1:
                partyicon.spriteName = "team_icon_2";
                break;
            case 2:
                partyicon.spriteName = "team_icon_3";
                break;
            case 3:
                partyicon.spriteName = "team_icon_4";
                break;
            case 4:
                partyicon.spriteName = "team_icon_5";
                break;
        }
        // Clears the shared load flags after Set raised IsReadyLoadData, so Update's steps pass
        // only on flags set again after this point.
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
    }

    /// <summary>
    /// Music: bgmCnt 0 plays the "legion" clip, 2 stops the BGM, and any other count leaves the
    /// current music alone. It does nothing when SoundManager has no instance. Then every UI mode
    /// flag listed in PlayerData is set to false.
    /// </summary>
    public void OnStart()
    {
        if (SoundManager.instance != null)
        {
            if (PlayerData.instance.bgmCnt == 0)
                SoundManager.instance.PlayBGMAudioProcess(SoundManager.instance.GetBGAudioClip("legion"), false, true);
            else if (PlayerData.instance.bgmCnt == 2)
                SoundManager.instance.StopBGMAudio();
        }

        //UI Setting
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

    /// <summary>
    /// Picks the act illustration from StageID ranges, each ending at ActN_12. Example: the ID
    /// right after Act1_12 falls in the second range and gives "missorange". IDs of 0 or below, or
    /// past Act7_12, return an empty string.
    /// </summary>
    public string Get_Actillust(StageID _stageID)
    {
        if (_stageID > 0 && _stageID <= StageID.Act1_12)
            return "redwitch";
        else if (_stageID > StageID.Act1_12 && _stageID <= StageID.Act2_12)
            return "missorange";
        else if (_stageID > StageID.Act2_12 && _stageID <= StageID.Act3_12)
            return "missyellow";
        else if (_stageID > StageID.Act3_12 && _stageID <= StageID.Act4_12)
            return "missgreen";
        else if (_stageID > StageID.Act4_12 && _stageID <= StageID.Act5_12)
            return "missblue";
        else if (_stageID > StageID.Act5_12 && _stageID <= StageID.Act6_12)
            return "missindigo";
        else if (_stageID > StageID.Act6_12 && _stageID <= StageID.Act7_12)
            return "misspurple";

        return string.Empty;
    }
}
