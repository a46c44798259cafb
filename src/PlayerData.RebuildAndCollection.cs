/*
 * Pushes PlayerData's stored state back into scene UI, builds the player and enemy parties for a
 * battle, keeps the unit dictionary and the party groups in step, and records which unit classes
 * have been collected. The Rebuild methods look UI nodes up by fixed names and paths at call time,
 * caching only the SubUI root in a field, and several of them act only while SceneChangeManager
 * reports Scene01. Stage rebuilding reads and edits the shared invasion, restore and HP lists
 * through the singleton instance, saving when it removes an invasion. AddCharactorUI and
 * RemoveCharactorUI work as a pair so that masterUnitDic and the party manager stay consistent.
 * Login, server message, placement, clipboard and warning handlers forward to other components.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

// 어디서든 전역적으로 사용하게 될 데이터.
// 반드시 저장과 로드가 가능한 구조여야 한다.
// DB랑 구분 된다
// PlayerData는 서버와의 싱크를 맞춰본다
public partial class PlayerData : MonoBehaviour
{
    //--------------------------------
    // 채팔린지
    //--------------------------------
    public List<CharactorUI> ChallengeModeBattlePlayerParty
    {
        // Hands back the stored list object itself, so changes made through it are seen by every
        // holder of that list.
        get
        {
            return m_ChallengeModeBattlePlayerList;
        }
        set
        {
            // Replaces the reference; the previous list is neither cleared nor copied.
            m_ChallengeModeBattlePlayerList = value;
        }
    }

    /// <summary>
    /// Same pass-through as the player party, over the enemy list.
    /// </summary>
    public List<CharactorUI> ChallengeModeBattleEnemyParty
    {
        get
        {
            return m_ChallengeModeBattleEnemyList;
        }
        set
        {
            m_ChallengeModeBattleEnemyList = value;
        }
    }

    /// <summary>
    /// Re-applies the owned-unit slots on the party edit page by finding its HaveSlotManager
    /// through the SubUI hierarchy each time it is called.
    /// </summary>
    public void Rebuild_HaveSlot()
    {
        // SubUI is found once by name and cached in the field, so later rebuilds skip the
        // scene-wide search; GameObject.Find only returns active objects, so this must run while
        // the SubUI root is active.
        if (SubUI == null)
        {
            SubUI = GameObject.Find("04 - SubUI");
        }

        // Walks SubUI, then its '03 - Party Edit' child, then 'HaveSlot', matching names exactly
        // as written here; renaming any of these nodes in the scene breaks this lookup.
        HaveSlotManager HaveSlotMan = Utilities.Find(Utilities.Find(SubUI.transform, "03 - Party Edit"), "HaveSlot").GetComponent<HaveSlotManager>();
        HaveSlotMan.ApplyHaveSlot();
    }

    /// <summary>
    /// Re-applies the ready-slot list shown in the knight scene's UI, reaching it through
    /// SceneManager rather than through SubUI.
    /// </summary>
    public void Rebuild_ReadySlot()
    {
        if (SubUI == null)
        {
            SubUI = GameObject.Find("04 - SubUI");
        }

        SceneKnight knightScene = SceneManager.Instance.GetScene<SceneKnight>();
        GameObject UIObj = knightScene.GetUI();
        // Transform.Find with a slash path descends one named child per segment, from BottomLeft
        // to List.
        ReadySlotManager ReadySlotMan = UIObj.transform.Find("BottomLeft/List").GetComponent<ReadySlotManager>();

        // When the component is absent, an error naming the expected node is logged before the
        // ApplyReadySlot call below.
        if (ReadySlotMan == null)
        {
            UnityEngine.Debug.LogError("Not Found Node : Knight Root/UI/BottomLeft/List");
        }

        ReadySlotMan.ApplyReadySlot();
    }

    /// <summary>
    /// Refreshes the unit info page with the current record for the unit it is already showing, so
    /// edits made to that unit in masterUnitDic appear on the page.
    /// </summary>
    public void Rebuild_Unitinfo()
    {
        if (SubUI == null)
        {
            SubUI = GameObject.Find("04 - SubUI");
        }

        UnitInfoPage _UnitInfoPage = Utilities.Find(SubUI.transform, "04 - Unit Info").GetComponent<UnitInfoPage>();

        CharactorUI unit = null;

        // The page's shown unit is looked up again by WholeIdx; if it was removed through
        // RemoveCharactorUI, the lookup fails, the error branch runs and the page keeps its old
        // data.
        if (GetCharactorUI(_UnitInfoPage._SetUnit_Data.WholeIdx, ref unit))
        {
            // The unit object view is closed first, and SetUnitData then fills the page from the
            // record found above.
            _UnitInfoPage.Unit_ObjMan.OnClose();
            _UnitInfoPage.SetUnitData(unit);
        }
        else
        {
            UnityEngine.Debug.LogError(_UnitInfoPage._SetUnit_Data.WholeIdx + " is not exist unit");
        }
    }

    /// <summary>
    /// Calls ApplyState on every active PartyStateSlot under the in-game menu's Knightage party
    /// node, only while Scene01 is current.
    /// </summary>
    public void Rebuild_PartySlot()
    {
        // Both checks are needed: SceneChangeManager.instance may not exist yet, and the in-game
        // menu is only looked up in Scene01.
        if (SceneChangeManager.instance != null && SceneChangeManager.instance.CurrentSceneID == SceneID.Scene01)
        {
            SceneInGame inGameScene = SceneManager.Instance.GetScene<SceneInGame>();
            Transform Partyslot = inGameScene.GetUIMenu().transform.Find("bottom/List/01 - Knightage/00 - PartySlot");

            if (Partyslot == null)
            {
                UnityEngine.Debug.LogError("Not Found Node : 01 - Menu/bottom/List/01 - Knightage/00 - PartySlot");
            }

            // GetComponentsInChildren without an argument skips inactive objects and also includes
            // a component on Partyslot itself.
            PartyStateSlot[] Party_slot     = Partyslot.GetComponentsInChildren<PartyStateSlot>();

            foreach (PartyStateSlot slot in Party_slot)
            {
                slot.ApplyState();
            }
        }
    }

    /// <summary>
    /// Recomputes one stage's StageUI state from the shared invasion, HP and restore lists, in a
    /// fixed order where each later step can override an earlier one, then calls Rebuild on it.
    /// </summary>
    public void Rebuild_StageUI(StageID _stageID)
    {
        if (SceneChangeManager.instance != null && SceneChangeManager.instance.CurrentSceneID == SceneID.Scene01)
        {
            // The stage manager is found under the 'InGame Root' scene object by a fixed child
            // path on every call.
            GameObject InGameRoot       = SceneManager.Instance.GetScene("InGame Root");
            StageManager _StageManager  = InGameRoot.transform.FindChild("00 - Table/StageManager").GetComponent<StageManager>();

            if(_StageManager == null)
            {
                UnityEngine.Debug.LogError("Not Found Node : InGame/00 - Table/StageManager");
                return;
            }

            // No break follows a match, so every StageUI entry carrying this stage ID is updated.
            for (int index = 0; index < _StageManager.stages.Count; index++)
            {
                if (_StageManager.stages[index].stage_idx == _stageID)
                {
                    // Start from owned with no attacker; the invasion scan below flips this when
                    // an invasion entry exists for the stage.
                    _StageManager.stages[index].haveStage = true;
                    _StageManager.stages[index].AttackerName = string.Empty;

                    // The loop does not stop at the first hit, so with several entries for this
                    // stage the last one's AttackerName wins.
                    foreach (InvasionData InvasionStage in instance.InvasionStage_List)
                    {
                        if (InvasionStage.stageID == _StageManager.stages[index].stage_idx)
                        {
                            _StageManager.stages[index].haveStage = false;
                            _StageManager.stages[index].AttackerName = InvasionStage.AttackerName;
                        }
                    }

                    // Default restore state: not restoring, restorable, zero seconds; the HP and
                    // restore-list steps below may change it.
                    _StageManager.stages[index].doing_restore = false;

                    _StageManager.stages[index].restore = true;
                    _StageManager.stages[index].restore_seconds = 0;


                    // StageCurrentHP is indexed by the stage ID's integer value, so it needs an
                    // entry for every stage ID used here; the stored value is cast to int.
                    _StageManager.stages[index].hp = (int)instance.StageCurrentHP[(int)_StageManager.stages[index].stage_idx];

                    // Zero HP clears an invasion: the first entry for this stage is removed, the
                    // notice flag reset, stage state saved locally and, when network player data
                    // is on, also to the server, and the stage returns to owned with no attacker.
                    // Example: a stage held by an attacker with hp 0 ends with haveStage true,
                    // AttackerName empty and restore false.
                    if (_StageManager.stages[index].hp == 0)
                    {
                        _StageManager.stages[index].restore = false;

                        for (int i = 0; i < instance.InvasionStage_List.Count; i++)
                        {
                            if (InvasionStage_List[i].stageID == _stageID)
                            {
                                instance.InvasionStage_List.RemoveAt(i);
                                instance.InvasionNoticeCheck = false;

                                // Saving right after the removal makes the stored stage state
                                // match the trimmed list before the UI is rebuilt.
                                instance.StageState_Save();

                                if (GameMain.instance.bNetworkPlayerData == true)
                                {
                                    instance.Save_StageState_NET();
                                }

                                _StageManager.stages[index].haveStage = true;
                                _StageManager.stages[index].AttackerName = string.Empty;
                                // Stop after one removal; RemoveAt shifts later entries down, so
                                // only the first entry for this stage is taken out.
                                break;
                            }
                        }
                    }

                    // An active restore overrides the defaults set above: for example, an entry
                    // with Seconds 120 leaves doing_restore true, restore false and
                    // restore_seconds 120.
                    foreach (RestoreData stage in instance.RestoreStage_List)
                    {
                        if (_StageManager.stages[index].stage_idx == stage.stageID)
                        {
                            _StageManager.stages[index].doing_restore = true;
                            _StageManager.stages[index].restore = false;
                            _StageManager.stages[index].restore_seconds = stage.Seconds;
                        }
                    }

                    // Rebuild runs last so the StageUI redraws from all the fields set above.
                    _StageManager.stages[index].Rebuild();
                }
            }
        }
    }

    /// <summary>
    /// Refreshes the stage info panel for its selected stage when stage-info mode is on in Scene01,
    /// reading the haveStage and hp values that Rebuild_StageUI leaves on each StageUI, so that
    /// method runs first when both are needed.
    /// </summary>
    public void StageInfoRebuild()
    {
        if (SceneChangeManager.instance != null && SceneChangeManager.instance.CurrentSceneID == SceneID.Scene01 && instance.stageinfoMode == true)
        {
            GameObject InGameRoot = SceneManager.Instance.GetScene("InGame Root");
            StageManager _StageManager = InGameRoot.transform.FindChild("00 - Table/StageManager").GetComponent<StageManager>();

            if (_StageManager == null)
            {
                UnityEngine.Debug.LogError("Not Found Node : InGame/00 - Table/StageManager");
                return;
            }

            if (SubUI == null)
            {
                SubUI = GameObject.Find("04 - SubUI");
            }

            StageInfo stageInfo = null;

            // A missing SubUI or panel ends the method without logging.
            if (SubUI != null)
            {
                stageInfo = SubUI.transform.FindComponent<StageInfo>("07 - Stage Info");
            }

            if (stageInfo != null)
            {
                // Only the StageUI whose stage_idx equals the panel's selected index is used; the
                // break at the end stops after the first match.
                foreach (StageUI _stageUI in _StageManager.stages)
                {
                    if (_stageUI.stage_idx == stageInfo._selectStageidx)
                    {
                        // Three cases follow: not owned (invaded or not), owned with zero HP, and
                        // owned with HP left.
                        if (_stageUI.haveStage == false)
                        {
                            // This placeholder's StageID.Start acts as the 'no invasion found'
                            // marker tested after the loop.
                            InvasionData _invasionData = new InvasionData(StageID.Start, "Empty");

                            foreach (InvasionData InvasionStage in instance.InvasionStage_List)
                            {
                                if (InvasionStage.stageID == _stageUI.stage_idx)
                                {
                                    // A new InvasionData object is filled from the stored entry's
                                    // fields, with the party going through SetParty, and that
                                    // object is what the coroutine receives.
                                    _invasionData = new InvasionData(InvasionStage.stageID, InvasionStage.AttackerName);
                                    _invasionData.SetParty(InvasionStage.party);
                                    _invasionData.PartyGuardianID = InvasionStage.PartyGuardianID;
                                    _invasionData.PartyGuardian_Lev = InvasionStage.PartyGuardian_Lev;
                                    _invasionData.oppLeagueItem = InvasionStage.oppLeagueItem;
                                    break;
                                }
                            }

                            if (_invasionData.stageID != StageID.Start)
                            {
                                // The coroutine is started by method name, so a method called
                                // Set_InvasionStage must exist on StageInfo; Unity's string
                                // overload passes this single argument to it.
                                stageInfo.StartCoroutine("Set_InvasionStage", _invasionData);
                            }
                            else
                            {
                                // Not owned but with no invasion entry found: shown through
                                // Set_Stage with false.
                                stageInfo.Set_Stage(_stageUI.stage_idx, false);
                            }
                        }
                        else if (_stageUI.hp == 0)
                        {
                            stageInfo.Set_Stage(_stageUI.stage_idx, false);
                        }
                        else
                        {
                            // Owned with HP left: Set_Stage gets false while a restore entry
                            // exists for the stage, true otherwise.
                            bool bResotre = false;

                            foreach (RestoreData restore in instance.RestoreStage_List)
                            {
                                if (restore.stageID == _stageUI.stage_idx)
                                {
                                    bResotre = true;
                                    break;
                                }
                            }

                            if (bResotre)
                            {
                                stageInfo.Set_Stage(_stageUI.stage_idx, false);
                            }
                            else
                            {
                                stageInfo.Set_Stage(_stageUI.stage_idx, true);
                            }
                        }
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Finds the first party slot flagged in PartyslotbMain, copies its name, talk, guardian and
    /// guardian level into GameMain, and points the caller's variable at that party's member list.
    /// </summary>
    public void GetPlayerParty(ref List<CharactorUI> party)
    {
        // The caller's current list is emptied before the variable is reassigned below.
        party.Clear();

        // At least one PartyslotbMain entry must be true; otherwise this stays -1 and the
        // party_name lookup below fails.
        int selectparty = -1;

        for (int i = 0; i < PartyslotbMain.Count; i++)
        {
            if (PartyslotbMain[i])
            {
                selectparty = i;
                break;
            }
        }

        GameMain.instance.myPartyName                       = party_name[selectparty];
        GameMain.instance.myPartyTalk                       = party_talk[selectparty];
 
        GameMain.instance.myPartyGuardianID                 = PartyslotGuardian[selectparty];
        // Guardian level is computed from the experience stored at the guardian's integer ID.
        // Example: PartyslotbMain [false, true, ...] picks slot 1, so party_name[1], party_talk[1]
        // and PartyslotGuardian[1] are used.
        GameMain.instance.myPartyGuardian_Lev               = GuardianUI.CalcLevel((int)Guardian_exp[(int)GameMain.instance.myPartyGuardianID]);

        // Slots 0 to 4 map to PID_PARTY1 to PID_PARTY5; any higher slot leaves the caller with the
        // emptied list. Afterwards the caller's variable refers to the group's own MYTEAMDATA
        // list, not a copy.
        if (selectparty == 0)
        {
            party = _PartyManager.GetPartyByID(EPartyID.PID_PARTY1).MYTEAMDATA;
        }
        else if (selectparty == 1)
        {
            party = _PartyManager.GetPartyByID(EPartyID.PID_PARTY2).MYTEAMDATA;
        }
        else if (selectparty == 2)
        {
            party = _PartyManager.GetPartyByID(EPartyID.PID_PARTY3).MYTEAMDATA;
        }
        else if (selectparty == 3)
        {
            party = _PartyManager.GetPartyByID(EPartyID.PID_PARTY4).MYTEAMDATA;
        }
        else if (selectparty == 4)
        {
            party = _PartyManager.GetPartyByID(EPartyID.PID_PARTY5).MYTEAMDATA;
        }
    }

    /// <summary>
    /// Same as the tail of GetPlayerParty for an explicit party ID, without touching GameMain; the
    /// caller's list is cleared and the variable then refers to that group's MYTEAMDATA.
    /// </summary>
    public void GetAllPlayerParty(ref List<CharactorUI> party, EPartyID _partyID)
    {
        party.Clear();
        party = _PartyManager.GetPartyByID(_partyID).MYTEAMDATA;
    }

    /// <summary>
    /// Builds a new enemy list of at most five units for the current battle, choosing the source by
    /// mode: dungeon first, then defence of an invaded stage, else the normal stage table.
    /// </summary>
    public void GetEnemyParty(ref List<CharactorUI> party)
    {
        party.Clear();

        if (bDungeon)
        {
            List<CharactorUI> enemy_Party = new List<CharactorUI>();

            foreach (CharactorUI unit in dungeonDB.GetStageenemyUnits((DungeonID)Dungeonidx))
            {
                // spriteName is set on every source unit, including those past the fifth that are
                // not added. Example: seven dungeon enemies all get a sprite name, and the first
                // five form the party.
                unit.spriteName = CharactorUI.ConvertUI(unit.unitID);

                if (enemy_Party.Count < 5)
                {
                    enemy_Party.Add(unit);
                }
            }

            party = enemy_Party;
        }
        else if (!bDungeon && bDefend)
        {
            // Defence mode gathers the units of every invasion entry whose stage ID equals
            // Stageidx, so several entries for one stage fill the same five places in list order.
            List<CharactorUI> enemy_Party = new List<CharactorUI>();

            foreach (InvasionData Stage in InvasionStage_List)
            {
                if ((int)Stage.stageID == Stageidx)
                {
                    foreach (CharactorUI unit in Stage.party)
                    {
                        unit.spriteName = CharactorUI.ConvertUI(unit.unitID);

                        if (enemy_Party.Count < 5)
                        {
                            enemy_Party.Add(unit);
                        }
                    }
                }
            }

            party = enemy_Party;
        }
        else
        {
            // Normal stages read their enemies from stageDB by Stageidx.
            List<CharactorUI> enemy_Party = new List<CharactorUI>();

            foreach (CharactorUI unit in stageDB.GetStageenemyUnits((StageID)Stageidx))
            {
                unit.spriteName = CharactorUI.ConvertUI(unit.unitID);

                if (enemy_Party.Count < 5)
                {
                    enemy_Party.Add(unit);
                }
            }

            party = enemy_Party;
        }
    }

    public AudioClip GetPVPBgm()
    {
        return pvpDB.GetBGM();
    }

    /// <summary>
    /// Picks one background at random: Random.Range with int bounds excludes the upper bound, so
    /// the index is 0 to Count - 1. The list must not be empty, since Range(0, 0) returns 0 and
    /// ListBG[0] would then be out of range.
    /// </summary>
    public Texture GetRandomizeBG(List<Texture> ListBG)
    {
        Texture ReturnTexture = null;

        int random = UnityEngine.Random.Range(0, ListBG.Count);

        ReturnTexture = ListBG[random];

        return ReturnTexture;
    }

    /// <summary>
    /// Dungeonidx and Stageidx are cast to their ID enums; they are the same indices GetEnemyParty
    /// uses for the current battle.
    /// </summary>
    public AudioClip GetDungeonBgm()
    {
        return dungeonDB.GetStageBGM((DungeonID)Dungeonidx);
    }

    public AudioClip GetStageBgm()
    {
        return stageDB.GetStageBGM((StageID)Stageidx);
    }

    /// <summary>
    /// Reports whether itemUI would improve on tempUI's equipment: false when tempUI's unit cannot
    /// equip it, otherwise true when no equipped item shares its category or when any one that does
    /// is beaten.
    /// </summary>
    public bool Can_Check_Item(ItemUI itemUI, CharactorUI tempUI)
    {
        bool bBetterItem = false;

        // The loop body reads only itemUI and tempUI, so each pass gives the same result; with
        // WholeUnitIdx at 0 or below the method returns false.
        for (int unitCount = 0; unitCount < WholeUnitIdx; unitCount++)
        {
            if (!itemDB.Can_Equip(itemUI.itemID, (UnitID)tempUI.unitID))
            {
                continue;
            }

            bBetterItem = true;

            for (int slot = 0; slot < tempUI.heroinven.item.Count; slot++)
            {
                var equipped = tempUI.heroinven.item[slot];

                if (ItemDB.Get_ItemCategory(itemUI.itemID) != ItemDB.Get_ItemCategory(equipped.itemID))
                {
                    continue;
                }

                // Better means a higher star, or the same star with more durability. Example:
                // against an equipped star-3 item at durability 50, a star-3 item at 60 counts as
                // better and a star-2 item does not.
                bool higherStar = (int)itemUI.star > (int)equipped.star;
                bool sameStarMoreDurable = itemUI.star == equipped.star && itemUI.durability > equipped.durability;

                if (higherStar || sameStarMoreDurable)
                {
                    bBetterItem = true;
                    break;
                }

                // A same-category item that is not beaten clears the flag, but a later beaten one
                // sets it back and stops the scan.
                bBetterItem = false;
            }
        }

        return bBetterItem;
    }

    /// <summary>
    /// Looks the unit up by its WholeIdx; on a miss TryGetValue sets charUIref to null and returns
    /// false.
    /// </summary>
    public bool GetCharactorUI(int wholeIdx, ref CharactorUI charUIref)
    {
        return masterUnitDic.TryGetValue(wholeIdx, out charUIref);
    }

    /// <summary>
    /// Registers a unit under its WholeIdx and places it in a party group: the party for its ready
    /// slot when isreadyslot is set, else the bench.
    /// </summary>
    public void AddCharactorUI(int wholeIdx, CharactorUI charUIref)
    {
        CharactorUI unit = null;

        // A WholeIdx already present is left alone: the new object is neither stored nor added to
        // any party.
        if (masterUnitDic.TryGetValue(wholeIdx, out unit))
        {
            return;
        }

        masterUnitDic.Add(wholeIdx, charUIref);

        // Party placement uses the stored entry, which is the charUIref just added.
        if (masterUnitDic.TryGetValue(wholeIdx, out unit))
        {
            if (charUIref.isreadyslot)
            {
                // The party is derived from unit.idx, so idx must already hold the ready-slot
                // index when the unit is added.
                EPartyID partyID = PartyManager.GetPartyIDByReadyslotIdx(unit.idx);
                _PartyManager.AddPartyByID(partyID, ref unit);
            }
            else
            {
                _PartyManager.AddPartyByID(EPartyID.PID_BENCH, ref unit);
            }
        }
        else
        {
            UnityEngine.Debug.Log("AddCharactorUI(" + wholeIdx + ") not yet");
        }
    }

    /// <summary>
    /// Undoes AddCharactorUI: takes the unit out of the party group chosen by the same rule, then
    /// out of masterUnitDic; an unknown WholeIdx does nothing.
    /// </summary>
    public void RemoveCharactorUI(int wholeIdx)
    {
        CharactorUI unit = null;

        if (!masterUnitDic.TryGetValue(wholeIdx, out unit))
        {
            return;
        }

        // The group is picked from the unit's current isreadyslot and idx, so these must still
        // match the group it was added to, or the unit is looked for in the wrong group.
        if (unit.isreadyslot)
        {
            EPartyID partyID = PartyManager.GetPartyIDByReadyslotIdx(unit.idx);
            _PartyManager.RemovePartyByID(partyID, unit);
        }
        else
        {
            _PartyManager.RemovePartyByID(EPartyID.PID_BENCH, unit);
        }

        masterUnitDic.Remove(wholeIdx);
    }

    /// <summary>
    /// Renumbers bench units' idx to their list position, closing gaps left by removals. Example: a
    /// bench holding units with idx 0 and 2 ends with 0 and 1.
    /// </summary>
    public void ReSortBench()
    {
        PartyGroup bench = _PartyManager.GetPartyByID(EPartyID.PID_BENCH);

        // Iterates up to bench.COUNT while indexing MYTEAMDATA, so COUNT must not exceed that
        // list's length.
        for (int i = 0; i < bench.COUNT; i++)
        {
            bench.MYTEAMDATA[i].idx = i;
        }
    }

    public void ReSortHaveInventory()
    {
    }

    //==========================================================================
    // 서버 로그인
    //==========================================================================
    void LoginResponse_Pass(EReturnCodes returnCode)
    {
    }

    /// <summary>
    /// Shows the closable warning that also closes the app, with fixed title and message strings.
    /// </summary>
    void LoginResponse_Fail(EReturnCodes returnCode)
    {
        ShowWarnning_canClose_AppClose("SESSION_ALREADY_EXIST", "CLOASE_APP_AND_RETRY_AGAIN");
    }

    void Server_Message_Load_Pass(string _message)
    {
        // Hands the server-sent text straight to server_message.SetMessage.
        server_message.SetMessage(_message);
    }

    /// <summary>
    /// Marks a unit type as collected: the unit ID picks one of nine class arrays and a slot from 0
    /// to 10 in it, then the collection is saved. Each array needs at least eleven entries.
    /// </summary>
    public void CheckCollection(UnitID _unitID)
    {
        // Each outer condition lists the eleven IDs of one class; the inner chain then picks that
        // ID's slot.
        if(_unitID == UnitID.swordsman || _unitID == UnitID.destroyer || _unitID == UnitID.warrior || _unitID ==  UnitID.berserker || _unitID == UnitID.demolisher
            || _unitID == UnitID.swordmaster || _unitID == UnitID.sworddancer || _unitID == UnitID.paragon_berserker || _unitID == UnitID.paragon_demolisher
            || _unitID == UnitID.paragon_swordmaster || _unitID == UnitID.paragon_sworddancer)
        {
            // Slot order is fixed per branch and differs from the order in the condition: here
            // demolisher takes 3 and berserker 4, and paragon_demolisher 7 comes before
            // paragon_swordmaster 8.
            if(_unitID == UnitID.swordsman)
            {
                Collect_Swordsman_Class[0] = true;
            }
            else if (_unitID == UnitID.destroyer)
            {
                Collect_Swordsman_Class[1] = true;
            }
            else if(_unitID == UnitID.warrior)
            {
                Collect_Swordsman_Class[2] = true;
            }
            else if(_unitID == UnitID.demolisher)
            {
                Collect_Swordsman_Class[3] = true;
            }
            else if(_unitID == UnitID.berserker)
            {
                Collect_Swordsman_Class[4] = true;
            }
            else if(_unitID == UnitID.swordmaster)
            {
                Collect_Swordsman_Class[5] = true;
            }
            else if(_unitID == UnitID.sworddancer)
            {
                Collect_Swordsman_Class[6] = true;
            }
            else if(_unitID == UnitID.paragon_demolisher)
            {
                Collect_Swordsman_Class[7] = true;
            }
            else if(_unitID == UnitID.paragon_swordmaster)
            {
                Collect_Swordsman_Class[8] = true;
            }
            else if(_unitID == UnitID.paragon_berserker)
            {
                Collect_Swordsman_Class[9] = true;
            }
            else if(_unitID == UnitID.paragon_sworddancer)
            {
                Collect_Swordsman_Class[10] = true;
            }
        }
        else if(_unitID == UnitID.archer  || _unitID == UnitID.drillshooter  || _unitID == UnitID.augershooter || _unitID == UnitID.interceptor  || _unitID == UnitID.arcshooter
            || _unitID == UnitID.hawkeye  || _unitID == UnitID.stinger  || _unitID == UnitID.paragon_augershooter  || _unitID == UnitID.paragon_interceptor  || _unitID == UnitID.paragon_hawkeye
            || _unitID == UnitID.paragon_stinger)
        {
            // Archer slots put arcshooter at 2 and augershooter at 3, interceptor at 4, then the
            // paragon forms at 7 to 10.
            if(_unitID == UnitID.archer)
            {
                Collect_Archer_Class[0] = true;
            }
            else if(_unitID == UnitID.drillshooter)
            {
                Collect_Archer_Class[1] = true;
            }
            else if(_unitID == UnitID.arcshooter)
            {
                Collect_Archer_Class[2] = true;
            }
            else if(_unitID == UnitID.augershooter)
            {
                Collect_Archer_Class[3] = true;
            }
            else if(_unitID == UnitID.interceptor)
            {
                Collect_Archer_Class[4] = true;
            }
            else if(_unitID == UnitID.hawkeye)
            {
                Collect_Archer_Class[5] = true;
            }
            else if(_unitID == UnitID.stinger)
            {
                Collect_Archer_Class[6] = true;
            }
            else if(_unitID == UnitID.paragon_augershooter)
            {
                Collect_Archer_Class[7] = true;
            }
            else if(_unitID == UnitID.paragon_interceptor)
            {
                Collect_Archer_Class[8] = true;
            }
            else if(_unitID == UnitID.paragon_hawkeye)
            {
                Collect_Archer_Class[9] = true;
            }
            else if(_unitID == UnitID.paragon_stinger)
            {
                Collect_Archer_Class[10] = true;
            }
        }
        else if (_unitID == UnitID.mage  || _unitID == UnitID.firemage  || _unitID == UnitID.firemaster  || _unitID == UnitID.doomcaster  || _unitID == UnitID.blackmage
            || _unitID == UnitID.deathbringer  || _unitID == UnitID.silencer   || _unitID == UnitID.paragon_firemaster  || _unitID == UnitID.paragon_doomcaster
            || _unitID == UnitID.paragon_deathbringer  || _unitID == UnitID.paragon_silencer)
        {
            // Mage slots put blackmage at 2, before firemaster 3 and doomcaster 4.
            if(_unitID == UnitID.mage)
            {
                Collect_Mage_Class[0] = true;
            }
            else if (_unitID == UnitID.firemage)
            {
                Collect_Mage_Class[1] = true;
            }
            else if(_unitID == UnitID.blackmage)
            {
                Collect_Mage_Class[2] = true;
            }
            else if(_unitID == UnitID.firemaster)
            {
                Collect_Mage_Class[3] = true;
            }
            else if(_unitID == UnitID.doomcaster)
            {
                Collect_Mage_Class[4] = true;
            }
            else if(_unitID == UnitID.deathbringer)
            {
                Collect_Mage_Class[5] = true;
            }
            else if(_unitID == UnitID.silencer)
            {
                Collect_Mage_Class[6] = true;
            }
            else if(_unitID == UnitID.paragon_firemaster)
            {
                Collect_Mage_Class[7] = true;
            }
            else if(_unitID == UnitID.paragon_doomcaster)
            {
                Collect_Mage_Class[8] = true;
            }
            else if(_unitID == UnitID.paragon_deathbringer)
            {
                Collect_Mage_Class[9] = true;
            }
            else if(_unitID == UnitID.paragon_silencer)
            {
                Collect_Mage_Class[10] = true;
            }
        }
        else if(_unitID == UnitID.defender   || _unitID == UnitID.protector  || _unitID == UnitID.dreadnaught  || _unitID == UnitID.guardian  || _unitID == UnitID.paladin
            || _unitID == UnitID.smasher  || _unitID == UnitID.suppressor  || _unitID == UnitID.paragon_guardian  || _unitID == UnitID.paragon_dreadnaught  || _unitID == UnitID.paragon_smasher
            || _unitID == UnitID.paragon_suppressor)
        {
            // Defender slots put paladin at 2, guardian at 3 and dreadnaught at 4.
            if(_unitID == UnitID.defender)
            {
                Collect_Defender_Class[0] = true;
            }
            else if(_unitID == UnitID.protector)
            {
                Collect_Defender_Class[1] = true;
            }
            else if(_unitID == UnitID.paladin)
            {
                Collect_Defender_Class[2] = true;
            }
            else if(_unitID == UnitID.guardian)
            {
                Collect_Defender_Class[3] = true;
            }
            else if(_unitID == UnitID.dreadnaught)
            {
                Collect_Defender_Class[4] = true;
            }
            else if(_unitID == UnitID.smasher)
            {
                Collect_Defender_Class[5] = true;
            }
            else if(_unitID == UnitID.suppressor)
            {
                Collect_Defender_Class[6] = true;
            }
            else if(_unitID == UnitID.paragon_guardian)
            {
                Collect_Defender_Class[7] = true;
            }
            else if(_unitID == UnitID.paragon_dreadnaught)
            {
                Collect_Defender_Class[8] = true;
            }
            else if(_unitID == UnitID.paragon_smasher)
            {
                Collect_Defender_Class[9] = true;
            }
            else if(_unitID == UnitID.paragon_suppressor)
            {
                Collect_Defender_Class[10] = true;
            }
        }
        else if(_unitID == UnitID.knight || _unitID == UnitID.lancer  || _unitID == UnitID.striker  || _unitID == UnitID.steelknight  || _unitID == UnitID.assaultknight
            || _unitID == UnitID.dragonknight  || _unitID == UnitID.basher  || _unitID == UnitID.paragon_striker  || _unitID == UnitID.paragon_steelknight  || _unitID == UnitID.paragon_dragonknight
            || _unitID == UnitID.paragon_basher)
        {
            // Knight slots put assaultknight at 2, ahead of striker 3 and steelknight 4.
            if(_unitID == UnitID.knight)
            {
                Collect_Kngiht_Class[0] = true;
            }
            else if(_unitID == UnitID.lancer)
            {
                Collect_Kngiht_Class[1] = true;
            }
            else if(_unitID == UnitID.assaultknight)
            {
                Collect_Kngiht_Class[2] = true;
            }
            else if(_unitID == UnitID.striker)
            {
                Collect_Kngiht_Class[3] = true;
            }
            else if(_unitID == UnitID.steelknight)
            {
                Collect_Kngiht_Class[4] = true;
            }
            else if(_unitID == UnitID.dragonknight)
            {
                Collect_Kngiht_Class[5] = true;
            }
            else if(_unitID == UnitID.basher)
            {
                Collect_Kngiht_Class[6] = true;
            }
            else if(_unitID == UnitID.paragon_striker)
            {
                Collect_Kngiht_Class[7] = true;
            }
            else if(_unitID == UnitID.paragon_steelknight)
            {
                Collect_Kngiht_Class[8] = true;
            }
            else if(_unitID == UnitID.paragon_dragonknight)
            {
                Collect_Kngiht_Class[9] = true;
            }
            else if(_unitID == UnitID.paragon_basher)
            {
                Collect_Kngiht_Class[10] = true;
            }
        }
        else if(_unitID == UnitID.spearman   || _unitID == UnitID.longspearman  || _unitID == UnitID.executioner  || _unitID == UnitID.spartan  || _unitID == UnitID.javelinthrower
            || _unitID == UnitID.sweeper  || _unitID == UnitID.hastati  || _unitID == UnitID.paragon_executioner  || _unitID == UnitID.paragon_spartan  || _unitID == UnitID.paragon_sweeper
            || _unitID == UnitID.paragon_hastati)
        {
            // Spearman slots put javelinthrower at 2, ahead of executioner 3 and spartan 4.
            if(_unitID == UnitID.spearman)
            {
                Collect_Spearman_Class[0] = true;
            }
            else if(_unitID == UnitID.longspearman)
            {
                Collect_Spearman_Class[1] = true;
            }
            else if(_unitID == UnitID.javelinthrower)
            {
                Collect_Spearman_Class[2] = true;
            }
            else if(_unitID == UnitID.executioner)
            {
                Collect_Spearman_Class[3] = true;
            }
            else if(_unitID == UnitID.spartan)
            {
                Collect_Spearman_Class[4] = true;
            }
            else if(_unitID == UnitID.sweeper)
            {
                Collect_Spearman_Class[5] = true;
            }
            else if(_unitID == UnitID.hastati)
            {
                Collect_Spearman_Class[6] = true;
            }
            else if(_unitID == UnitID.paragon_executioner)
            {
                Collect_Spearman_Class[7] = true;
            }
            else if(_unitID == UnitID.paragon_spartan)
            {
                Collect_Spearman_Class[8] = true;
            }
            else if(_unitID == UnitID.paragon_sweeper)
            {
                Collect_Spearman_Class[9] = true;
            }
            else if(_unitID == UnitID.paragon_hastati)
            {
                Collect_Spearman_Class[10] = true;
            }
        }
        else if(_unitID == UnitID.goliath  || _unitID == UnitID.cyclops  || _unitID == UnitID.gigantes  || _unitID == UnitID.colossus  || _unitID == UnitID.titan
            || _unitID == UnitID.atlas  || _unitID == UnitID.stomper  || _unitID == UnitID.paragon_gigantes  || _unitID == UnitID.paragon_colossus  || _unitID == UnitID.paragon_atlas
            || _unitID == UnitID.paragon_stomper)
        {
            // Goliath slots put titan at 2, ahead of gigantes 3 and colossus 4.
            if(_unitID == UnitID.goliath)
            {
                Collect_Goliath_Class[0] = true;
            }
            else if(_unitID == UnitID.cyclops)
            {
                Collect_Goliath_Class[1] = true;
            }
            else if(_unitID == UnitID.titan)
            {
                Collect_Goliath_Class[2] = true;
            }
            else if(_unitID == UnitID.gigantes)
            {
                Collect_Goliath_Class[3] = true;
            }
            else if(_unitID == UnitID.colossus)
            {
                Collect_Goliath_Class[4] = true;
            }
            else if(_unitID == UnitID.atlas)
            {
                Collect_Goliath_Class[5] = true;
            }
            else if(_unitID == UnitID.stomper)
            {
                Collect_Goliath_Class[6] = true;
            }
            else if(_unitID == UnitID.paragon_gigantes)
            {
                Collect_Goliath_Class[7] = true;
            }
            else if(_unitID == UnitID.paragon_colossus)
            {
                Collect_Goliath_Class[8] = true;
            }
            else if(_unitID == UnitID.paragon_atlas)
            {
                Collect_Goliath_Class[9] = true;
            }
            else if(_unitID == UnitID.paragon_stomper)
            {
                Collect_Goliath_Class[10] = true;
            }
        }
        else if(_unitID == UnitID.elementalist  || _unitID == UnitID.combatelementalist  || _unitID == UnitID.windelementalist  || _unitID == UnitID.fireelementalist  || _unitID == UnitID.guardianelementalist
            || _unitID == UnitID.waterelementalist  || _unitID == UnitID.earthelementalist  || _unitID == UnitID.paragon_windelementalist  || _unitID == UnitID.paragon_fireelementalist  || _unitID == UnitID.paragon_waterelementalist
            || _unitID == UnitID.paragon_earthelementalist)
        {
            // Elementalist slots put guardianelementalist at 2, ahead of windelementalist 3.
            if(_unitID == UnitID.elementalist)
            {
                Collect_Elementalist_Class[0] = true;
            }
            else if(_unitID == UnitID.combatelementalist)
            {
                Collect_Elementalist_Class[1] = true;
            }
            else if(_unitID == UnitID.guardianelementalist)
            {
                Collect_Elementalist_Class[2] = true;
            }
            else if(_unitID == UnitID.windelementalist)
            {
                Collect_Elementalist_Class[3] = true;
            }
            else if(_unitID == UnitID.fireelementalist)
            {
                Collect_Elementalist_Class[4] = true;
            }
            else if(_unitID == UnitID.waterelementalist)
            {
                Collect_Elementalist_Class[5] = true;
            }
            else if(_unitID == UnitID.earthelementalist)
            {
                Collect_Elementalist_Class[6] = true;
            }
            else if(_unitID == UnitID.paragon_windelementalist)
            {
                Collect_Elementalist_Class[7] = true;
            }
            else if(_unitID == UnitID.paragon_fireelementalist)
            {
                Collect_Elementalist_Class[8] = true;
            }
            else if(_unitID == UnitID.paragon_waterelementalist)
            {
                Collect_Elementalist_Class[9] = true;
            }
            else if(_unitID == UnitID.paragon_earthelementalist)
            {
                Collect_Elementalist_Class[10] = true;
            }
        }
        else if(_unitID == UnitID.rogue  || _unitID == UnitID.pirate  || _unitID == UnitID.piratecaptain  || _unitID == UnitID.pirateswordsman  || _unitID == UnitID.shadow
            || _unitID == UnitID.ninja  || _unitID == UnitID.assassin  || _unitID == UnitID.paragon_piratecaptain  || _unitID == UnitID.paragon_pirateswordsman  || _unitID == UnitID.paragon_ninja
            || _unitID == UnitID.paragon_assassin)
        {
            // Rogue slots put shadow at 2, ahead of piratecaptain 3 and pirateswordsman 4.
            if(_unitID == UnitID.rogue)
            {
                Collect_Rogue_Class[0] = true;
            }
            else if(_unitID == UnitID.pirate)
            {
                Collect_Rogue_Class[1] = true;
            }
            else if(_unitID == UnitID.shadow)
            {
                Collect_Rogue_Class[2] = true;
            }
            else if(_unitID == UnitID.piratecaptain)
            {
                Collect_Rogue_Class[3] = true;
            }
            else if(_unitID == UnitID.pirateswordsman)
            {
                Collect_Rogue_Class[4] = true;
            }
            else if(_unitID == UnitID.ninja)
            {
                Collect_Rogue_Class[5] = true;
            }
            else if(_unitID == UnitID.assassin)
            {
                Collect_Rogue_Class[6] = true;
            }
            else if(_unitID == UnitID.paragon_piratecaptain)
            {
                Collect_Rogue_Class[7] = true;
            }
            else if(_unitID == UnitID.paragon_pirateswordsman)
            {
                Collect_Rogue_Class[8] = true;
            }
            else if(_unitID == UnitID.paragon_ninja)
            {
                Collect_Rogue_Class[9] = true;
            }
            else if(_unitID == UnitID.paragon_assassin)
            {
                Collect_Rogue_Class[10] = true;
            }
        }
        // Saving runs on every call, including IDs that match no branch and flags that were
        // already true. Example: paragon_berserker sets Collect_Swordsman_Class[9] and then saves.
        Save_Collection();
    }
    //==========================================================================
    // 광고 보상 관련
    //==========================================================================
    private void OnPlacementContentReady(string placement)
    {
        // Logs the placement name and sets CanShowOnPlacement to record that placement content is
        // ready.
        UnityEngine.Debug.Log("OnPlacementContentReady"+placement);
        CanShowOnPlacement = true;
    }
    private void OnPlacementContentShow(string placement)
    {
        UnityEngine.Debug.Log("OnPlacementContentShow" + placement);
    }

    //==========================================================================
    // 다른 UI에서 ClipBoard에 통합제어 하는 것에 데이터를 넣어서 콜해준다
    //==========================================================================

    public void CallClipboardCOPY(string target)
    {
        // Copy and paste requests are forwarded unchanged to clipboardMan.
        clipboardMan.CallCopy(target);
    }

    public void CallClipboardPASTE()
    {
        clipboardMan.CallPaste();
    }

    //==========================================================================
    // 중복로그인 이슈가 발생하는 경우
    //==========================================================================
    public void ShowWarnning_canClose(string title, string message)
    {
    }

    public void ShowWarnning_AppLink(string title, string message)
    {
    }

    public void ShowWarnning_canClose_AppClose(string title, string message)
    {
        // The warning object is activated before Set fills it, so the panel is shown with the
        // given title and message; the two trailing flags are passed as true and false.
        warning.gameObject.SetActive(true);
        warning.Set(title, message, true, false);
    }

    public void ShowWarnning_cantClose(string title, string message)
    {
    }
}
