/*
 * Drives a dungeon stage-info panel. OnOpen resets the panel, subscribes Dungeoninfo_LoadPass to
 * the network event, finds the first main party and adds league item bonuses to its stat totals.
 * Set_Stage fills the stage art, enemy slots and power-skill icons, then asks the server for the
 * stage's costs. Until that reply reaches Dungeoninfo_LoadPass, reciveStageLoad stays false, the
 * start button stays hidden, and TrySummon and TryFriendSummon do nothing. ApplySummon and
 * ApplyFriendSummon add the chosen helper's stats to the party totals and record it in PlayerData.
 * Confirm_Yes, reached from the start confirm page, checks and charges keys, gold and cash, saves
 * locally or over the network, and switches to the battle loading scene.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Most fields are scene references set in the inspector. The costs and reward are cleared by
/// Set_Stage and filled by Dungeoninfo_LoadPass. The summon selection is reset by OnOpen and filled
/// by the summon pages.
/// </summary>
public class DungeonInfo : MonoBehaviour, IpanelDepthManager
{
    /// <summary>
    /// Stage shown on the panel. Set_Stage sets it, and it feeds the stage names, the server
    /// request and the bandit check. Confirm_Yes copies it into PlayerData.Dungeonidx when a battle
    /// starts.
    /// </summary>
    public DungeonID _selectStageidx = DungeonID.Start;

    public Dungeoninfo_battleDifficulty battleDifficulty;

    public FriendSummonPage friendSummonPage;
    public GuardianManagement GuardianManPage;

    public Main mainPage;
    public UseConfirm useconfirmpage;
    public Confirm confirmpage;
    public Warning warningpage;
    public Tooltip tooltippage;
    public SummonConfirm summonconfirmPage;

    public UILabel actName;
    public Renderer actbackground;
    public UISprite actillust;

    public GameObject StartButton;

    public UILabel stageName;
    /// <summary>
    /// Gold entry fee from the last server reply, zeroed by Set_Stage. Confirm_Yes always charges
    /// it, plus summonbuyprice on the gold-summon path. TrySummon passes it to the summon confirm
    /// page.
    /// </summary>
    public int cost_price;
    public UISprite stageCost_icon;
    public UILabel stageCost;
    public UILabel stageReward;
    public UISprite stageKey_icon;
    public UILabel stageKey;
    /// <summary>
    /// Keys charged when the battle starts. It is 0 after a bandit-outbreak reply for Dungeon_1.
    /// </summary>
    public int key_cost;
    /// <summary>
    /// Gold reward from the server reply. In this class it is only shown, as "+ n".
    /// </summary>
    public int reward;

    public ReadySlotManager mainforceParty;
    public UISprite party_Num;
    public PartyStat PlayerStat;
    public EnemyStat EnemyStat;
    public List<UISprite> mainforceSlot = new List<UISprite>();
    /// <summary>
    /// Enemy slots, filled by index in Set_Stage. The list needs at least as many entries as the
    /// stage has enemies, because enemySloticon[i] is read for every enemy.
    /// </summary>
    public List<MinionSlot> enemySloticon = new List<MinionSlot>();
    public string tab_spritename = "portrait_tab_white";
    public string untab_spritename = "portrait_tab_gray";


    /// <summary>
    /// Paid summon picked in TrySummon. None sends Confirm_Yes to its last branch, which charges no
    /// summon and records no achievement.
    /// </summary>
    public SummonID selectSummonID;
    public UISprite Summonicon;
    /// <summary>
    /// Set to misswhite in OnOpen, then overwritten with the main party's guardian slot when a main
    /// party exists. Set_GuardianStarIcon uses it as an index into Guardian_exp.
    /// </summary>
    public GuardianID selectGuardianID;
    public UISprite Guardianicon;
    /// <summary>
    /// Star icons for the guardian level. Set_GuardianStarIcon activates the first level-count
    /// entries.
    /// </summary>
    public List<UISprite> GuardianStarIconList;

    /// <summary>
    /// Friend summon entry. OnOpen shows it only after FriendTutorialDone.
    /// </summary>
    public GameObject FriendObj;
    /// <summary>
    /// The three dragon entries and IndraObj are shown together only after SummonTutorialDone.
    /// </summary>
    public GameObject Dragon1Obj;
    public GameObject Dragon2Obj;
    public GameObject Dragon3Obj;
    public GameObject IndraObj;

    /// <summary>
    /// Currency of the paid summon, reset to None in OnOpen. In Confirm_Yes, gameGold adds
    /// summonbuyprice to the gold charge, CashItem takes it from cash, and any other type charges
    /// nothing extra.
    /// </summary>
    public Buytype summonbuytype;
    public int summonbuyprice;

    public AudioClip OpenDungeonInfo_Sound;
    public AudioClip DungeonInfo_Click_Sound;

    /// <summary>
    /// Set in Dungeoninfo_LoadPass for a bandit-outbreak reply on Dungeon_1, and cleared by OnOpen
    /// and Set_Stage. On the gold-summon path of Confirm_Yes it skips the key charge.
    /// </summary>
    public bool bbandit = false;
    /// <summary>
    /// False while a stage reply is pending and true once Dungeoninfo_LoadPass has run. The summon
    /// buttons check it before doing anything.
    /// </summary>
    bool reciveStageLoad = false;
    /// <summary>
    /// Clears the loaded flag before sending, so the summon buttons stay inert until the matching
    /// reply. The request carries the dungeon id as an int and the difficulty currently held in
    /// PlayerData.
    /// </summary>
    public void WebRequest_Dungeoninfo(DungeonID _dungeonID)
    {
        reciveStageLoad = false;
        Singleton<MDNetwork>.Instance.WebRequestDungeoninfo((int)_dungeonID, PlayerData.instance.battleDifficulty);
    }

    /// <summary>
    /// Used by Confirm_Yes when a summoned friend is present, on the branch for other buy types and
    /// on the no-summon branch.
    /// </summary>
    public void WebRequest_Summon()
    {
        Singleton<MDNetwork>.Instance.WebRequestUseSummon();
    }

    /// <summary>
    /// Handler for the network stage reply, subscribed in OnOpen. Example: keycost 1, goldcost 300,
    /// goldreward 500, summonLeft 2 shows "- 1", "- 300" and "+ 500", and a summon count of 2. For
    /// Dungeon_1 during a bandit outbreak, the key cost is forced to 0 here and in
    /// PlayerData.lastkeyCost, and the key icon and text are hidden.
    /// </summary>
    public void Dungeoninfo_LoadPass(int _keycost, int _goldcost, int _goldreward, int _summonLeft)
    {
        reciveStageLoad = true;
        if (PlayerData.instance.BanditOutbreak == true && _selectStageidx == DungeonID.Dungeon_1)
        {
            bbandit = true;

            PlayerData.instance.lastkeyCost = 0;
            key_cost = 0;
            stageKey_icon.alpha = 0;
            stageKey.text = string.Empty;

            cost_price = _goldcost;
            stageCost_icon.alpha = 1f;
            stageCost.text = "- " + cost_price.ToString();

            reward = _goldreward;
            stageReward.alpha = 1;
            stageReward.text = "+ " + reward.ToString();
        }
        else
        {
            key_cost = _keycost;
            stageKey_icon.alpha = 1f;
            stageKey.text = "- " + key_cost.ToString();

            cost_price = _goldcost;
            stageCost_icon.alpha = 1f;
            stageCost.text = "- " + cost_price.ToString();

            reward = _goldreward;
            stageReward.alpha = 1;
            stageReward.text = "+ " + reward.ToString();
        }
        // Friend summons left. TryFriendSummon refuses when this is 0 or below. The count is
        // inserted into the localized "summoncap_stageinfo" format.
        summonLeft = _summonLeft;
        summonLeft_label.alpha = 1f;
        summonLeft_label.text = string.Format(Localization.instance.Get("summoncap_stageinfo"), summonLeft);

        // Start is hidden by OnOpen and Set_Stage and shown only here, once the costs are known.
        StartButton.SetActiveRecursively(true);
    }

    /// <summary>
    /// Reset to 0 by OnOpen and Set_Stage, so friend summons stay blocked until a reply sets it.
    /// </summary>
    private int summonLeft = 0;
    public UILabel summonLeft_label;

    /// <summary>
    /// Prepares the panel each time it opens: clears per-visit state and subscribes to the stage
    /// reply. It also picks the main party and totals its stats. With no main party, or a main
    /// party with no units, it closes itself and raises a warning instead.
    /// </summary>
    public void OnOpen()
    {
        // Sends a stage-info request with the fixed arguments 1 and Difficulty.easy. This is
        // separate from the per-dungeon request Set_Stage sends.
        Singleton<MDNetwork>.Instance.WebRequestStageinfo(1, Difficulty.easy);
        summonLeft = 0;
        StartButton.SetActiveRecursively(false);
        bbandit = false;
        reciveStageLoad = false;
        Singleton<MDNetwork>.Instance.Dungeoninfo_LoadPass += Dungeoninfo_LoadPass;

        battleDifficulty.Set();

        // The inventory's list replaces myLeagueItems. The Clear only empties the list object held
        // before.
        myLeagueItems.Clear();
        myLeagueItems = PlayerData.instance.LeagueInventory.GetHaveLeagueItems();
        if (SoundManager.instance != null)
        {
            SoundManager.instance.PlaySEAudioProcess(OpenDungeonInfo_Sound, false);
        }
        summonbuytype = Buytype.None;
        summonbuyprice = 0;

        // Marks the panel as open in PlayerData. OnClose and a launched battle set it back to
        // false.
        PlayerData.instance.stageinfoMode = true;
        if (PlayerData.instance.FriendTutorialDone == true)
            FriendObj.SetActiveRecursively(true);
        else
            FriendObj.SetActiveRecursively(false);

        if (PlayerData.instance.SummonTutorialDone == true)
        {
            Dragon1Obj.SetActiveRecursively(true);
            Dragon2Obj.SetActiveRecursively(true);
            Dragon3Obj.SetActiveRecursively(true);
            IndraObj.SetActiveRecursively(true);
        }
        else
        {
            Dragon1Obj.SetActiveRecursively(false);
            Dragon2Obj.SetActiveRecursively(false);
            Dragon3Obj.SetActiveRecursively(false);
            IndraObj.SetActiveRecursively(false);
        }
        selectSummonID = SummonID.None;

        selectGuardianID = GuardianID.misswhite;

        // Starts with no summon portrait and the guardian portrait visible. ApplySummon and
        // ApplyFriendSummon reveal the summon icon later.
        Summonicon.alpha = 0f;
        Guardianicon.alpha = 1f;

        // The main party is the first index whose PartyslotbMain flag is true. It stays -1 when
        // none is set.
        mainforceidx = -1;
        for (int i = 0; i < PlayerData.instance.PartyslotbMain.Count; i++)
        {
            if (PlayerData.instance.PartyslotbMain[i] == true)
            {
                mainforceidx = i;
                break;
            }
        }
        if (mainforceidx < 0)
        {
            // OnClose deactivates the panel and clears summon state before the warning page is
            // shown.
            OnClose();
            warningpage.gameObject.SetActiveRecursively(true);
            warningpage.Set("NotSetMainForece_stageinfo", "NotSetMainForece_desc_stageinfo", true);
        }
        else
        {
            int unitidx = 0;
            mainforceParty.partyidx = mainforceidx;
            mainforceParty.OnStart(mainforceidx);
            // League bonuses are added onto PlayerStat's sums after SetParty, and Rebuild
            // refreshes it once all are in.
            PlayerStat.SetParty(mainforceidx);

            // Each league item adds the value for its level to one sum. For example, a level-3
            // vitality item adds Stat3Star to SUM_HP. Levels outside 1 to 5, and stat types other
            // than vitality, damage and defense, add nothing.
            foreach (LeagueItem leagueitem in myLeagueItems)
            {
                LeagueItemData leagueitemdata = PlayerData.instance.leagueItemDB.GetLeagueItemData(leagueitem.leagueitemID);
                if (leagueitemdata.StatEffected == EUnitStatistic.USTAT_VITATLITY)
                {
                    if (leagueitem.lev == 1)
                        PlayerStat.SUM_HP += leagueitemdata.Stat1Star;
                    else if (leagueitem.lev == 2)
                        PlayerStat.SUM_HP += leagueitemdata.Stat2Star;
                    else if (leagueitem.lev == 3)
                        PlayerStat.SUM_HP += leagueitemdata.Stat3Star;
                    else if (leagueitem.lev == 4)
                        PlayerStat.SUM_HP += leagueitemdata.Stat4Star;
                    else if (leagueitem.lev == 5)
                        PlayerStat.SUM_HP += leagueitemdata.Stat5Star;
                }
                else if (leagueitemdata.StatEffected == EUnitStatistic.USTAT_DAMAGE)
                {
                    if (leagueitem.lev == 1)
                        PlayerStat.SUM_ATK += leagueitemdata.Stat1Star;
                    else if (leagueitem.lev == 2)
                        PlayerStat.SUM_ATK += leagueitemdata.Stat2Star;
                    else if (leagueitem.lev == 3)
                        PlayerStat.SUM_ATK += leagueitemdata.Stat3Star;
                    else if (leagueitem.lev == 4)
                        PlayerStat.SUM_ATK += leagueitemdata.Stat4Star;
                    else if (leagueitem.lev == 5)
                        PlayerStat.SUM_ATK += leagueitemdata.Stat5Star;
                }
                else if (leagueitemdata.StatEffected == EUnitStatistic.USTAT_DEFENSE)
                {
                    if (leagueitem.lev == 1)
                        PlayerStat.SUM_DEF += leagueitemdata.Stat1Star;
                    else if (leagueitem.lev == 2)
                        PlayerStat.SUM_DEF += leagueitemdata.Stat2Star;
                    else if (leagueitem.lev == 3)
                        PlayerStat.SUM_DEF += leagueitemdata.Stat3Star;
                    else if (leagueitem.lev == 4)
                        PlayerStat.SUM_DEF += leagueitemdata.Stat4Star;
                    else if (leagueitem.lev == 5)
                        PlayerStat.SUM_DEF += leagueitemdata.Stat5Star;
                }
            }
            PlayerStat.Rebuild();

            // Counts the filled slots of the main party to tell an empty party from a usable one.
            foreach (MinionSlot _charinfo in mainforceParty.slot)
            {
                if (_charinfo.UnitData != null)
                    unitidx++;
            }
            if (unitidx > 0)
            {
                // partyidx 0 to 4 maps to team_icon_1 through team_icon_5. Any other index leaves
                // the sprite as it was.
                switch (mainforceParty.partyidx)
                {
                    case 0:
                        party_Num.spriteName = "team_icon_1";
                        break;
                    case 1:
                        party_Num.spriteName = "team_icon_2";
                        break;
                    case 2:
                        party_Num.spriteName = "team_icon_3";
                        break;
                    case 3:
                        party_Num.spriteName = "team_icon_4";
                        break;
                    case 4:
                        party_Num.spriteName = "team_icon_5";
                        break;
                }
            }
            else
            {
                // The party is selected but has no units, so the panel closes with its own
                // warning.
                OnClose();
                warningpage.gameObject.SetActiveRecursively(true);
                warningpage.Set("NotSetUnit_stageinfo", "NotSetUnit_desc_stageinfo", true);
            }
        }

        // Runs after both warning paths too, so the guardian is read whenever a main party index
        // was found, even if that party is empty.
        if (mainforceidx >= 0)
            selectGuardianID = PlayerData.instance.PartyslotGuardian[mainforceidx];
    }
    /// <summary>
    /// Index of the main party chosen in OnOpen, or -1. OnGuardian passes it to the guardian page.
    /// </summary>
    public int mainforceidx = -1;

    public List<CharactorUI> enemys = new List<CharactorUI>();



    /// <summary>
    /// League items the player owns, refreshed in OnOpen and used only for the stat bonus totals.
    /// </summary>
    public List<LeagueItem> myLeagueItems = new List<LeagueItem>();


    /// <summary>
    /// Shows one stage. It hides all enemy slots, fills the stage names and art, clears the costs
    /// and requests them from the server. It then rebuilds the enemy slots from dungeonDB, re-shows
    /// the filled party slots, and sets the guardian and power-skill icons. Costs arrive later
    /// through Dungeoninfo_LoadPass.
    /// </summary>
    public void Set_Stage(DungeonID index)
    {
        StartButton.SetActiveRecursively(false);
        bbandit = false;

        foreach (MinionSlot charSlot in enemySloticon)
        {
            // Widgets under each slot's grandparent are hidden, and the slot's unit is cleared.
            // Only the parent's widgets are shown again, and only for the slots this stage uses.
            List<UIWidget> searchwidgetlist = new List<UIWidget>(charSlot.transform.parent.parent.GetComponentsInChildren<UIWidget>());
            foreach (UIWidget searchwidget in searchwidgetlist)
            {
                searchwidget.alpha = 0;
            }
            charSlot.UnitData = null;
        }
        _selectStageidx = index;

        actName.text = Localization.instance.Get(DungeonManager.Get_DungeonName(_selectStageidx));
		Texture tex = PlayerData.instance.dungeonDB.GetStage_BGObj( _selectStageidx ).GetTexture("_MainTex");
		actbackground.material.SetTexture( "_MainTex", tex );
        actillust.spriteName = DungeonManager.Get_Dungeonillust(_selectStageidx);
        stageName.text = Localization.instance.Get(_selectStageidx.ToString());

        // All cost and reward displays go blank and 0 until the server reply fills them. This
        // keeps the previous stage's numbers from showing.
        summonLeft = 0;
        summonLeft_label.text = string.Empty;

        cost_price = 0;
        stageCost_icon.alpha = 0f;
        stageCost.text = string.Empty;

        reward = 0;
        stageReward.alpha = 0;
        stageReward.text = string.Empty;

        key_cost = 0;
        stageKey_icon.alpha = 0f;
        stageKey.text = string.Empty;

        // Sent after clearing, so the reply overwrites the blanked values and re-enables Start.
        WebRequest_Dungeoninfo(_selectStageidx);

        // Enemy stats feed EnemyStat before the slots are built. The list length decides how many
        // slots are used.
        enemys = PlayerData.instance.dungeonDB.GetStageenemyUnits(_selectStageidx);
        EnemyStat.SetParty(enemys);
        for (int i = 0; i < enemys.Count; i++)
        {
            List<UIWidget> searchwidgetlist = new List<UIWidget>(enemySloticon[i].transform.parent.GetComponentsInChildren<UIWidget>());
            foreach (UIWidget searchwidget in searchwidgetlist)
            {
                searchwidget.alpha = 1;
            }
            // Builds a display character from the enemy's id, rarity and level. Its personality
            // stats are fixed to Standard in Set_Stat.
            CharactorUI p_tempchar = new CharactorUI(-1, enemys[i].unitID, enemys[i].rarity, enemys[i].lev, 0, false, -1);
            p_tempchar.lev = enemys[i].lev;
            if (enemySloticon[i].UnitData == null)
                enemySloticon[i].UnitData = new PartyUnit();
            enemySloticon[i].UnitData.myCharUI = p_tempchar;

            enemySloticon[i].UnitData.myCharUI.gender = CharactorUI.Find_Gender(enemys[i].unitID);
            enemySloticon[i].UnitData.myCharUI.nameidx = enemys[i].nameidx;
            enemySloticon[i].UnitData.myCharUI.Name = enemys[i].Name;
            enemySloticon[i].UnitData.myCharUI.Set_Stat(enemys[i].VITAL, enemys[i].ATK, enemys[i].DEF, Diligence.Standard, Intelligence.Standard, Physical.Standard, Courage.Standard);
            enemySloticon[i].UnitData.myCharUI.Set_ADDStat(enemys[i].VITAL_ADD, enemys[i].ATK_ADD, enemys[i].DEF_ADD, 0);

            enemySloticon[i].UnitData.myCharUI.Set_Skill();
            enemySloticon[i].UnitData.myCharUI.Set_Rarity_FromData();

            // Each enemy gets a fresh inventory. The ItemUI objects from the stage data are
            // modified in place and added themselves, not copied.
            enemySloticon[i].UnitData.myCharUI.heroinven = new Inventory();
            enemySloticon[i].UnitData.myCharUI.heroinven.item.Clear();
            List<ItemUI> temp_enemyiventory = new List<ItemUI>();
            temp_enemyiventory.Clear();
            foreach (ItemUI iteminfo in enemys[i].heroinven.item)
            {
                iteminfo.spritename = ItemUI.ConvertUI(iteminfo.itemID);

                temp_enemyiventory.Add(iteminfo);
            }
            // An item's slot index is its category minus one, and only the first item per index is
            // kept. For example, two category-2 items both map to idx 1, and the second is
            // skipped.
            for (int k = 0; k < temp_enemyiventory.Count; k++)
            {
                int p_idx = (int)ItemDB.Get_ItemCategory(temp_enemyiventory[k].itemID) - 1;
                bool bsame = false;
                foreach (ItemUI kk in enemySloticon[i].UnitData.myCharUI.heroinven.item)
                {
                    if (kk.idx == p_idx)
                        bsame = true;
                }
                if (bsame == true)
                    continue;

                temp_enemyiventory[k].idx = p_idx;
                enemySloticon[i].UnitData.myCharUI.heroinven.item.Add(temp_enemyiventory[k]);
            }

            // Sets the slot's position index before Rebuild redraws it from the new unit data.
            enemySloticon[i].index = i;
            enemySloticon[i].Rebuild();
        }

        // Re-shows the widgets of party slots that hold a unit. The enemy hiding loop above can
        // hide widgets shared with them.
        foreach (MinionSlot _mainforceSlot in mainforceParty.slot)
        {
            if (_mainforceSlot.UnitData != null)
            {
                List<UIWidget> searchwidgetlist = new List<UIWidget>(_mainforceSlot.transform.parent.GetComponentsInChildren<UIWidget>());
                foreach (UIWidget searchwidget in searchwidgetlist)
                {
                    searchwidget.alpha = 1;
                }
            }
        }

        // The guardian sprite name is built from the enum name, so each GuardianID needs a
        // matching "guardian_illust_" sprite.
        Guardianicon.spriteName = "guardian_illust_" + selectGuardianID.ToString();
        Set_GuardianStarIcon();

        SceneInGame sln_scene = Singleton<SceneManager>.Instance.GetScene<SceneInGame>();

        // Power-skill drops for the stage come from the in-game scene, keyed by the stage id as an
        // int.
        DropPowerSkill temp_dps = sln_scene.GetPowerSkillDrop((int)_selectStageidx);

        Transform temp_tf = m_kPSkillIcons.GetComponent<Transform>() ;

        // Child i shows "power_" plus the i-th drop kind in lower case and is activated. Children
        // past the kind count are hidden. For example, 2 kinds and 4 children leave children 2 and
        // 3 inactive.
        for( int i = 0; i < temp_tf.childCount ; ++i)
        {
            bool active = false;
            if (i < temp_dps.m_kKind.Count)
            {
                UISprite sprit = temp_tf.GetChild(i).GetComponent<UISprite>();
                sprit.spriteName = "power_"+ temp_dps.m_kKind[i].ToString().ToLowerInvariant();
                active = true;
            }


            temp_tf.GetChild(i).gameObject.SetActive(active);
        }
    }
    public GameObject m_kPSkillIcons;
    /// <summary>
    /// Reads the guardian's experience and truncates it to int for GuardianUI.CalcLevel. Stars
    /// whose index is below the level are active. For example, level 2 shows the first two stars
    /// and hides the rest.
    /// </summary>
    public void Set_GuardianStarIcon()
    {
        float ExpEventuide = PlayerData.instance.Guardian_exp[(int)selectGuardianID];
        int guarExpLev = GuardianUI.CalcLevel((int)ExpEventuide);
        for (int i = 0; i < GuardianStarIconList.Count; i++)
        {
            if (i < guarExpLev)
                GuardianStarIconList[i].gameObject.SetActiveRecursively(true);
            else
                GuardianStarIconList[i].gameObject.SetActiveRecursively(false);
        }
    }

    /// <summary>
    /// Opens the start confirm page aimed at this transform. The localized stage name is inserted
    /// into the "start_confirm_stageinfo" message.
    /// </summary>
    public void OnStart()
    {
        confirmpage._target = transform;
        confirmpage.gameObject.SetActiveRecursively(true);
        confirmpage.Set("start_stageinfo", string.Format(Localization.instance.Get("start_confirm_stageinfo"), Localization.instance.Get(_selectStageidx.ToString())), null, null);
    }

    /// <summary>
    /// Four branches, chosen by selectSummonID and summonbuytype: gold summon, cash summon, summon
    /// of another buy type, and no summon. Each branch checks keys first, then the currencies, and
    /// shows one warning for the first shortfall. Otherwise it charges, saves, sets up PlayerData
    /// and loads the battle. Every branch closes both confirm pages at the end, whether or not a
    /// battle started.
    /// </summary>
    public void Confirm_Yes()
    {
        if (selectSummonID != SummonID.None)
        {
            if (summonbuytype == Buytype.gameGold)
            {
                // Marks the coming battle as a dungeon battle for the code that reads these flags.
                PlayerData.instance.bLeague = false;
                PlayerData.instance.bDungeon = true;
                PlayerData.instance.bDefend = false;

                int playergold = cost_price;

                if (PlayerData.instance.key >= key_cost)
                {
                    // Gold must cover the entry fee and the summon price together. With cost_price
                    // 300 and summonbuyprice 200, at least 500 gold is needed and 500 is taken.
                    if (PlayerData.instance.gold >= playergold + summonbuyprice)
                    {
                        // With bbandit set, no key is taken. Otherwise keys go through the network
                        // call or the local subtraction and save.
                        if (bbandit)
                        {
                        }

                        else if (GameMain.instance.bNetworkPlayerData == true)
                            PlayerData.instance.UseKey_NET(PlayerData.instance.key, key_cost);
                        else
                        {
                            PlayerData.instance.key -= key_cost;
                            PlayerData.instance.Key_Save();
                        }

                        // Flags the key display to refresh after the key count changed.
                        KeyManager.instance.bRebuild = true;

                        PlayerData.instance.gold -= playergold + summonbuyprice;
                        // Today's spending total grows by the same amount taken from gold.
                        PlayerData.instance.today_etc_subgold += playergold + summonbuyprice;
                        if (GameMain.instance.bNetworkPlayerData == true)
                            PlayerData.instance.Save_Gold_NET(EGoldSource.GS_DUNGEON_MINUS, (playergold + summonbuyprice));
                        else
                            PlayerData.instance.Gold_Save();

                        // Only summon battles bump achievement counter 27 and save and check
                        // HireToWin. The network or local save is chosen the same way as for keys
                        // and gold.
                        PlayerData.instance.Achivement_value[27]++;
                        if (!GameMain.instance.bNetworkPlayerData)
                            PlayerData.instance.Save_One_Achivement(AchivementID.HireToWin);
                        else
                        {
                            PlayerData.instance.Save_Achvmnt_HireToWin_NET();
                        }
                        PlayerData.instance.AchivementMan.Check_One_Achivement(AchivementID.HireToWin);

                        // Records the stage for the battle and ends stage-info mode before the
                        // scene changes.
                        PlayerData.instance.Dungeonidx = (int)_selectStageidx;
                        PlayerData.instance.stageinfoMode = false;

                        PlayerData.instance.LeftTutorialNotice_Save();
                        PlayerData.instance.Left_WorkDoneNotice_Save();
                        PlayerData.instance.LeftExamNotice_Save();

                        PlayerData.instance.prevBattle = BattleType.Dungeon;
                        // A friend chosen in ApplyFriendSummon is reported to the server by name.
                        if (PlayerData.instance._currentSummonFriend != null)
                        {
                            Singleton<MDNetwork>.Instance.WebRequestSummonedFriend(PlayerData.instance._currentSummonFriend.Name);
                        }

                        // TargetScene is set before the change to the loading scene, which reads
                        // where to go next.
                        PlayerData.instance.TargetScene = SceneID.BattleScene;
                        SceneChangeManager.instance.SceneChange(SceneID.LoadingforLocalBattle);

                        // Removes the handler added in OnOpen, so later stage replies do not reach
                        // this panel.
                        Singleton<MDNetwork>.Instance.Dungeoninfo_LoadPass -= Dungeoninfo_LoadPass;


                        GameMain.instance.levelNameForQuit = "LoadingforStageBattle";

                        gameObject.SetActiveRecursively(false);
                    }
                    else
                    {
                        warningpage.gameObject.SetActiveRecursively(true);
                        warningpage.Set("waring_lessgold_title_stageinfo", "waring_lessgold_desc_stageinfo", true);
                    }
                }
                else
                {
                    warningpage.gameObject.SetActiveRecursively(true);
                    warningpage.Set("waring_lesskey_title_stageinfo", "waring_lesskey_desc_stageinfo", true);
                }
                // Runs after both success and warning, so neither confirm page stays open.
                confirmpage._target = null;
                confirmpage.gameObject.SetActiveRecursively(false);
                useconfirmpage._target = null;
                useconfirmpage.gameObject.SetActiveRecursively(false);
            }
            else if (summonbuytype == Buytype.CashItem)
            {
                // Cash path: gold has to cover only the entry fee, and cash has to cover
                // summonbuyprice. Keys are charged here whether or not bbandit is set.
                PlayerData.instance.bLeague = false;
                PlayerData.instance.bDungeon = true;
                PlayerData.instance.bDefend = false;

                int playergold = cost_price;

                if (PlayerData.instance.key >= key_cost)
                {
                    if (PlayerData.instance.gold >= playergold)
                    {
                        if (PlayerData.instance.cash >= summonbuyprice)
                        {
                            if (GameMain.instance.bNetworkPlayerData == true)
                                PlayerData.instance.UseKey_NET(PlayerData.instance.key, key_cost);
                            else
                            {
                                PlayerData.instance.key -= key_cost;
                                PlayerData.instance.Key_Save();
                            }
                            KeyManager.instance.bRebuild = true;


                            // Cash is saved under the summon source, and gold under the dungeon
                            // source.
                            PlayerData.instance.cash -= summonbuyprice;
                            if (GameMain.instance.bNetworkPlayerData == true)
                                PlayerData.instance.Save_Cash_NET(ERubySource.RS_SUMMON_MINUS, summonbuyprice);
                            else
                                PlayerData.instance.Cash_Save();

                            PlayerData.instance.gold -= playergold;
                            PlayerData.instance.today_etc_subgold += playergold;
                            if (GameMain.instance.bNetworkPlayerData == true)
                                PlayerData.instance.Save_Gold_NET(EGoldSource.GS_DUNGEON_MINUS, (playergold));
                            else
                                PlayerData.instance.Gold_Save();

                            PlayerData.instance.Achivement_value[27]++;
                            if (!GameMain.instance.bNetworkPlayerData)
                                PlayerData.instance.Save_One_Achivement(AchivementID.HireToWin);
                            else
                            {
                                PlayerData.instance.Save_Achvmnt_HireToWin_NET();
                            }
                            PlayerData.instance.AchivementMan.Check_One_Achivement(AchivementID.HireToWin);

                            PlayerData.instance.Dungeonidx = (int)_selectStageidx;
                            PlayerData.instance.stageinfoMode = false;

                            PlayerData.instance.LeftTutorialNotice_Save();
                            PlayerData.instance.Left_WorkDoneNotice_Save();
                            PlayerData.instance.LeftExamNotice_Save();

                            PlayerData.instance.prevBattle = BattleType.Dungeon;
                            if (PlayerData.instance._currentSummonFriend != null)
                            {
                                Singleton<MDNetwork>.Instance.WebRequestSummonedFriend(PlayerData.instance._currentSummonFriend.Name);
                            }

                            PlayerData.instance.TargetScene = SceneID.BattleScene;
                            SceneChangeManager.instance.SceneChange(SceneID.LoadingforLocalBattle);

                            Singleton<MDNetwork>.Instance.Dungeoninfo_LoadPass -= Dungeoninfo_LoadPass;

                            GameMain.instance.levelNameForQuit = "LoadingforStageBattle";
                            gameObject.SetActiveRecursively(false);
                        }
                        else
                        {
                            warningpage.gameObject.SetActiveRecursively(true);
                            warningpage.Set("waring_lesscash_title_stageinfo", "waring_lesscash_desc_stageinfo", true);
                        }
                    }
                    else
                    {
                        warningpage.gameObject.SetActiveRecursively(true);
                        warningpage.Set("waring_lessgold_title_stageinfo", "waring_lessgold_desc_stageinfo", true);
                    }
                }
                else
                {
                    warningpage.gameObject.SetActiveRecursively(true);
                    warningpage.Set("waring_lesskey_title_stageinfo", "waring_lesskey_desc_stageinfo", true);
                }
                confirmpage._target = null;
                confirmpage.gameObject.SetActiveRecursively(false);
                useconfirmpage._target = null;
                useconfirmpage.gameObject.SetActiveRecursively(false);
            }
            else
            {
                // Buy types other than gold and cash charge only keys and the entry fee. A present
                // friend also triggers WebRequest_Summon before the name is reported.
                PlayerData.instance.bLeague = false;
                PlayerData.instance.bDungeon = true;
                PlayerData.instance.bDefend = false;

                int playergold = cost_price;

                if (PlayerData.instance.key >= key_cost)
                {
                    if (PlayerData.instance.gold >= playergold)
                    {
                        if (GameMain.instance.bNetworkPlayerData == true)
                            PlayerData.instance.UseKey_NET(PlayerData.instance.key, key_cost);
                        else
                        {
                            PlayerData.instance.key -= key_cost;
                            PlayerData.instance.Key_Save();
                        }
                        KeyManager.instance.bRebuild = true;


                        PlayerData.instance.gold -= playergold;
                        PlayerData.instance.today_etc_subgold += playergold;
                        if (GameMain.instance.bNetworkPlayerData == true)
                            PlayerData.instance.Save_Gold_NET(EGoldSource.GS_DUNGEON_MINUS, (playergold));
                        else
                            PlayerData.instance.Gold_Save();

                        PlayerData.instance.Achivement_value[27]++;
                        if (!GameMain.instance.bNetworkPlayerData)
                            PlayerData.instance.Save_One_Achivement(AchivementID.HireToWin);
                        else
                        {
                            PlayerData.instance.Save_Achvmnt_HireToWin_NET();
                        }
                        PlayerData.instance.AchivementMan.Check_One_Achivement(AchivementID.HireToWin);

                        PlayerData.instance.Dungeonidx = (int)_selectStageidx;
                        PlayerData.instance.stageinfoMode = false;

                        PlayerData.instance.LeftTutorialNotice_Save();
                        PlayerData.instance.Left_WorkDoneNotice_Save();
                        PlayerData.instance.LeftExamNotice_Save();

                        PlayerData.instance.prevBattle = BattleType.Dungeon;
                        if (PlayerData.instance._currentSummonFriend != null)
                        {
                            WebRequest_Summon();

                            Singleton<MDNetwork>.Instance.WebRequestSummonedFriend(PlayerData.instance._currentSummonFriend.Name);
                        }

                        PlayerData.instance.TargetScene = SceneID.BattleScene;
                        SceneChangeManager.instance.SceneChange(SceneID.LoadingforLocalBattle);

                        Singleton<MDNetwork>.Instance.Dungeoninfo_LoadPass -= Dungeoninfo_LoadPass;

                        GameMain.instance.levelNameForQuit = "LoadingforStageBattle";
                        gameObject.SetActiveRecursively(false);
                    }
                    else
                    {
                        warningpage.gameObject.SetActiveRecursively(true);
                        warningpage.Set("waring_lessgold_title_stageinfo", "waring_lessgold_desc_stageinfo", true);
                    }
                }
                else
                {
                    warningpage.gameObject.SetActiveRecursively(true);
                    warningpage.Set("waring_lesskey_title_stageinfo", "waring_lesskey_desc_stageinfo", true);
                }
                confirmpage._target = null;
                confirmpage.gameObject.SetActiveRecursively(false);
                useconfirmpage._target = null;
                useconfirmpage.gameObject.SetActiveRecursively(false);
            }

        }
        else
        {
            // No paid summon: keys and the entry fee are charged, and no achievement is recorded.
            // A summoned friend still triggers WebRequest_Summon.
            PlayerData.instance.bLeague = false;
            PlayerData.instance.bDungeon = true;
            PlayerData.instance.bDefend = false;

            int playergold = cost_price;

            if (PlayerData.instance.key >= key_cost)
            {
                if (PlayerData.instance.gold >= playergold)
                {
                    if (GameMain.instance.bNetworkPlayerData == true)
                        PlayerData.instance.UseKey_NET(PlayerData.instance.key, key_cost);
                    else
                    {
                        PlayerData.instance.key -= key_cost;
                        PlayerData.instance.Key_Save();
                    }
                    KeyManager.instance.bRebuild = true;


                    PlayerData.instance.gold -= playergold;
                    PlayerData.instance.today_etc_subgold += playergold;
                    if (GameMain.instance.bNetworkPlayerData == true)
                        PlayerData.instance.Save_Gold_NET(EGoldSource.GS_DUNGEON_MINUS, (playergold));
                    else
                        PlayerData.instance.Gold_Save();

                    PlayerData.instance.Dungeonidx = (int)_selectStageidx;
                    PlayerData.instance.stageinfoMode = false;

                    PlayerData.instance.LeftTutorialNotice_Save();
                    PlayerData.instance.Left_WorkDoneNotice_Save();
                    PlayerData.instance.LeftExamNotice_Save();

                    PlayerData.instance.prevBattle = BattleType.Dungeon;
                    if (PlayerData.instance._currentSummonFriend != null)
                    {
                        WebRequest_Summon();

                        Singleton<MDNetwork>.Instance.WebRequestSummonedFriend(PlayerData.instance._currentSummonFriend.Name);
                    }

                    PlayerData.instance.TargetScene = SceneID.BattleScene;
                    SceneChangeManager.instance.SceneChange(SceneID.LoadingforLocalBattle);

                    Singleton<MDNetwork>.Instance.Dungeoninfo_LoadPass -= Dungeoninfo_LoadPass;

                    GameMain.instance.levelNameForQuit = "LoadingforStageBattle";
                    gameObject.SetActiveRecursively(false);
                }
                else
                {
                    warningpage.gameObject.SetActiveRecursively(true);
                    warningpage.Set("waring_lessgold_title_stageinfo", "waring_lessgold_desc_stageinfo", true);
                }
            }
            else
            {
                warningpage.gameObject.SetActiveRecursively(true);
                warningpage.Set("waring_lesskey_title_stageinfo", "waring_lesskey_desc_stageinfo", true);
            }
            confirmpage._target = null;
            confirmpage.gameObject.SetActiveRecursively(false);
            useconfirmpage._target = null;
            useconfirmpage.gameObject.SetActiveRecursively(false);
        }
    }

    /// <summary>
    /// Declining only closes both confirm pages and leaves the selection and costs as they were.
    /// </summary>
    public void Confirm_No()
    {
        confirmpage._target = null;
        confirmpage.gameObject.SetActiveRecursively(false);
        useconfirmpage._target = null;
        useconfirmpage.gameObject.SetActiveRecursively(false);
    }


    /// <summary>
    /// Does nothing until the stage reply has arrived. It refuses with a warning if PlayerData
    /// already holds any summon, paid or friend. Otherwise it records the choice and opens the
    /// summon confirm page with the entry fee and price.
    /// </summary>
    public void TrySummon(SummonID _selectSummonID, Buytype _buytype, int _price)
    {
        if (reciveStageLoad == true)
        {
            if (SoundManager.instance != null)
            {
                SoundManager.instance.PlaySEAudioProcess(DungeonInfo_Click_Sound, false);
            }
            if (PlayerData.instance._currentSummonID == SummonID.None)
            {
                selectSummonID = _selectSummonID;
                summonconfirmPage.gameObject.SetActiveRecursively(true);
                summonconfirmPage.enterencePrice = cost_price;
                summonconfirmPage.Set(_selectSummonID, _buytype, _price);
            }
            else
            {
                warningpage.gameObject.SetActiveRecursively(true);
                warningpage.Set("alreadysummon_title_stageinfo", "alreadysummon_desc_stageinfo", true);
            }
        }
    }

    /// <summary>
    /// Commits the selected summon to PlayerData. Dragon_1, Dragon_2 and Dragon_3 add fixed HP, ATK
    /// and DEF to the party sums. Other ids add nothing and get a "summon_" plus enum-name sprite.
    /// </summary>
    public void ApplySummon()
    {
        PlayerData.instance._currentSummonID = selectSummonID;
        summonconfirmPage.gameObject.SetActiveRecursively(false);

        if (selectSummonID == SummonID.Dragon_1)
        {
            PlayerStat.SUM_HP += 15;
            PlayerStat.SUM_ATK += 16;
            PlayerStat.SUM_DEF += 19;
            PlayerStat.Rebuild();
        }
        else if (selectSummonID == SummonID.Dragon_2)
        {
            PlayerStat.SUM_HP += 22;
            PlayerStat.SUM_ATK += 25;
            PlayerStat.SUM_DEF += 28;
            PlayerStat.Rebuild();
        }
        else if (selectSummonID == SummonID.Dragon_3)
        {
            PlayerStat.SUM_HP += 35;
            PlayerStat.SUM_ATK += 40;
            PlayerStat.SUM_DEF += 41;
            PlayerStat.Rebuild();
        }

        Summonicon.alpha = 1f;
        if(selectSummonID == SummonID.Dragon_1)
            Summonicon.spriteName = "portrait_summon_xuelong";
        else if(selectSummonID == SummonID.Dragon_2)
            Summonicon.spriteName = "portrait_summon_druk";
        else if (selectSummonID == SummonID.Dragon_3)
            Summonicon.spriteName = "portrait_summon_ignis";
        else
            Summonicon.spriteName = "summon_" + selectSummonID.ToString();
    }

    /// <summary>
    /// Clears the paid and friend summon both locally and in PlayerData, then hides the summon
    /// confirm page.
    /// </summary>
    public void CancelSummon()
    {
        selectSummonID = SummonID.None;
        PlayerData.instance._currentSummonID = SummonID.None;
        PlayerData.instance._currentSummonFriend = null;
        summonconfirmPage.gameObject.SetActiveRecursively(false);
    }

    /// <summary>
    /// Requires the stage reply and at least one summon left, and shows the summon-cap warning
    /// otherwise. It opens the friend page only when no summon is held yet.
    /// </summary>
    public void TryFriendSummon()
    {
        if (reciveStageLoad == true)
        {
            if (summonLeft > 0)
            {
                if (SoundManager.instance != null)
                {
                    SoundManager.instance.PlaySEAudioProcess(DungeonInfo_Click_Sound, false);
                }

                if (PlayerData.instance._currentSummonID == SummonID.None)
                {
                    friendSummonPage.gameObject.SetActiveRecursively(true);
                    friendSummonPage.OnOpen();
                }
                else
                {
                    warningpage.gameObject.SetActiveRecursively(true);
                    warningpage.Set("alreadysummon_title_stageinfo", "alreadysummon_desc_stageinfo", true);
                }
            }
            else
            {
                warningpage.gameObject.SetActiveRecursively(true);
                warningpage.Set("summoncap_title_stageinfo", "summoncap_desc_stageinfo", true);
            }
        }
    }

    /// <summary>
    /// Marks a friend summon and adds the friend leader's stats to the party. HP, ATK and DEF each
    /// get the base value, the bonus value and the item total. Example: VITAL 100, VITAL_ADD 20 and
    /// one Star2 vitality item worth 30 add 150 to SUM_HP.
    /// </summary>
    public void ApplyFriendSummon(FriendData _friendData, bool recommand_friend)
    {
        PlayerData.instance._currentSummonID = SummonID.Friend;
        PlayerData.instance.recommandFriend = recommand_friend;

        float temp_inven_hp = 0;
        float temp_inven_dmg = 0;
        float temp_inven_def = 0;
        float temp_inven_atkspeed = 0;
        float temp_inven_movespeed = 0;

        foreach (ItemUI iteminfo in _friendData.LeaderChar.heroinven.item)
        {
            ItemData temp_itemdata = PlayerData.instance.itemDB.GetItemData(iteminfo.itemID);
            // Items missing from itemDB are skipped instead of adding anything.
            if (temp_itemdata == null)
                continue;

            // Each item adds the value for its star grade to the total for the stat it affects.
            // Base uses StatBase.
            if (temp_itemdata.StatEffected == EUnitStatistic.USTAT_VITATLITY)
            {
                if (iteminfo.star == ItemStar.Base) temp_inven_hp += temp_itemdata.StatBase;
                if (iteminfo.star == ItemStar.Star1) temp_inven_hp += temp_itemdata.Stat1Star;
                if (iteminfo.star == ItemStar.Star2) temp_inven_hp += temp_itemdata.Stat2Star;
                if (iteminfo.star == ItemStar.Star3) temp_inven_hp += temp_itemdata.Stat3Star;
                if (iteminfo.star == ItemStar.Star4) temp_inven_hp += temp_itemdata.Stat4Star;
                if (iteminfo.star == ItemStar.Star5) temp_inven_hp += temp_itemdata.Stat5Star;
            }

            if (temp_itemdata.StatEffected == EUnitStatistic.USTAT_DAMAGE)
            {
                if (iteminfo.star == ItemStar.Base) temp_inven_dmg += temp_itemdata.StatBase;
                if (iteminfo.star == ItemStar.Star1) temp_inven_dmg += temp_itemdata.Stat1Star;
                if (iteminfo.star == ItemStar.Star2) temp_inven_dmg += temp_itemdata.Stat2Star;
                if (iteminfo.star == ItemStar.Star3) temp_inven_dmg += temp_itemdata.Stat3Star;
                if (iteminfo.star == ItemStar.Star4) temp_inven_dmg += temp_itemdata.Stat4Star;
                if (iteminfo.star == ItemStar.Star5) temp_inven_dmg += temp_itemdata.Stat5Star;
            }

            if (temp_itemdata.StatEffected == EUnitStatistic.USTAT_DEFENSE)
            {
                if (iteminfo.star == ItemStar.Base) temp_inven_def += temp_itemdata.StatBase;
                if (iteminfo.star == ItemStar.Star1) temp_inven_def += temp_itemdata.Stat1Star;
                if (iteminfo.star == ItemStar.Star2) temp_inven_def += temp_itemdata.Stat2Star;
                if (iteminfo.star == ItemStar.Star3) temp_inven_def += temp_itemdata.Stat3Star;
                if (iteminfo.star == ItemStar.Star4) temp_inven_def += temp_itemdata.Stat4Star;
                if (iteminfo.star == ItemStar.Star5) temp_inven_def += temp_itemdata.Stat5Star;
            }

            if (temp_itemdata.StatEffected == EUnitStatistic.USTAT_ATTACKSPEED)
            {
                if (iteminfo.star == ItemStar.Base) temp_inven_atkspeed += temp_itemdata.StatBase;
                if (iteminfo.star == ItemStar.Star1) temp_inven_atkspeed += temp_itemdata.Stat1Star;
                if (iteminfo.star == ItemStar.Star2) temp_inven_atkspeed += temp_itemdata.Stat2Star;
                if (iteminfo.star == ItemStar.Star3) temp_inven_atkspeed += temp_itemdata.Stat3Star;
                if (iteminfo.star == ItemStar.Star4) temp_inven_atkspeed += temp_itemdata.Stat4Star;
                if (iteminfo.star == ItemStar.Star5) temp_inven_atkspeed += temp_itemdata.Stat5Star;
            }

            if (temp_itemdata.StatEffected == EUnitStatistic.USTAT_MOVESPEED)
            {
                if (iteminfo.star == ItemStar.Base) temp_inven_movespeed += temp_itemdata.StatBase;
                if (iteminfo.star == ItemStar.Star1) temp_inven_movespeed += temp_itemdata.Stat1Star;
                if (iteminfo.star == ItemStar.Star2) temp_inven_movespeed += temp_itemdata.Stat2Star;
                if (iteminfo.star == ItemStar.Star3) temp_inven_movespeed += temp_itemdata.Stat3Star;
                if (iteminfo.star == ItemStar.Star4) temp_inven_movespeed += temp_itemdata.Stat4Star;
                if (iteminfo.star == ItemStar.Star5) temp_inven_movespeed += temp_itemdata.Stat5Star;
            }
        }

        PlayerStat.SUM_HP += _friendData.LeaderChar.VITAL + _friendData.LeaderChar.VITAL_ADD + temp_inven_hp;
        PlayerStat.SUM_ATK += _friendData.LeaderChar.ATK + _friendData.LeaderChar.ATK_ADD + temp_inven_dmg;
        PlayerStat.SUM_DEF += _friendData.LeaderChar.DEF + _friendData.LeaderChar.DEF_ADD + temp_inven_def;
        PlayerStat.Rebuild();

        Summonicon.alpha = 1f;
        Summonicon.spriteName = CharactorUI.ConvertUI(_friendData.LeaderChar.unitID);
        // The friend is stored last. Confirm_Yes reads it to report the summoned friend by name.
        PlayerData.instance._currentSummonFriend = _friendData;
    }

    /// <summary>
    /// Clears the summon choice and friend in PlayerData without changing the party stat totals.
    /// </summary>
    public void CancelFriendSummon()
    {
        selectSummonID = SummonID.None;
        PlayerData.instance._currentSummonID = SummonID.None;
        PlayerData.instance._currentSummonFriend = null;
    }

    /// <summary>
    /// Opens the guardian page for the main party chosen in OnOpen. That index is -1 when no main
    /// party was found.
    /// </summary>
    public void OnGuardian()
    {
        if (SoundManager.instance != null)
        {
            SoundManager.instance.PlaySEAudioProcess(DungeonInfo_Click_Sound, false);
        }

        GuardianManPage.gameObject.SetActiveRecursively(true);
        
        GuardianManPage.OnOpen();

        GuardianManPage.Set_Partyindex(mainforceidx);
    }

    /// <summary>
    /// Stops sound effects, clears the summon state and stage-info mode in PlayerData, and
    /// deactivates the panel.
    /// </summary>
    public void OnClose()
    {
        if (SoundManager.instance != null)
        {
            SoundManager.instance.StopSEAudio();
        }

        PlayerData.instance._currentSummonID = SummonID.None;
        PlayerData.instance._currentSummonFriend = null;
        PlayerData.instance.stageinfoMode = false;

        gameObject.SetActiveRecursively(false);
    }


    /// <summary>
    /// Back and close requests go through the same path as OnClose.
    /// </summary>
    public void CloseOrBack_SendMessage()
    {
        OnClose();
    }

    /// <summary>
    /// Returns this panel's GameObject for callers that manage panel depth.
    /// </summary>
    public GameObject GetGameobject()
    {
        return gameObject;
    }
}
