/*
 * Shows and toggles the battle difficulty on the stage info panel. OnClick moves
 * PlayerData.battleDifficulty to the next level allowed by stageDifficulty and refreshes the label
 * through Set. It then saves options, picks the stage and dungeon tables for that level and
 * rebuilds the info of the selected stage. StageInfoRebuild uses ownership, hp and the invasion
 * and restore lists to decide how StageInfo presents that stage.
 */
using UnityEngine;

public class Stageinfo_battleDifficulty : MonoBehaviour {

    public UILabel _title;
    public UILabel _val;

    public StageManager stageMan;
    public StageInfo stageinfo;

    /// <summary>
    /// Set turns on exactly one of these three flags; they only choose the label text.
    /// </summary>
    private bool _isEasyMode = false;
    private bool _isNormalMode = false;
    private bool _isHardMode = false;

    public void Set()
    {
        if (PlayerData.instance.battleDifficulty == Difficulty.normal)
        {
            _isEasyMode = false;
            _isNormalMode = true;
            _isHardMode = false;
        }
        else if (PlayerData.instance.battleDifficulty == Difficulty.hard)
        {
            _isEasyMode = false;
            _isNormalMode = false;
            _isHardMode = true;
        }
        else
        {
            // Any value other than normal or hard is shown as easy.
            _isEasyMode = true;
            _isNormalMode = false;
            _isHardMode = false;
        }

        _title.text = Localization.instance.Get("difficulty_Setup");
        
        if (_isHardMode)
        {
            _val.text = Localization.instance.Get("hardLevel_Setup");
        }
        else if (_isNormalMode)
        {
            _val.text = Localization.instance.Get("normalLevel_Setup");
        }
        else
        {
            _val.text = Localization.instance.Get("easyLevel_Setup");
        }
    }

    public void StageInfoRebuild()
    {
        foreach (StageUI _stage in stageMan.stages)
        {
            // Only the selected stage is rebuilt; the loop breaks after the first match.
            if (stageinfo._selectStageidx == _stage.stage_idx)
            {
                if (!_stage.haveStage)
                {
                    // StageID.Start marks "no invasion found", so the branch below relies on no
                    // invasion entry using that ID.
                    InvasionData _stageData = new InvasionData(StageID.Start, "Empty");
                    foreach (InvasionData _Idata in PlayerData.instance.InvasionStage_List)
                    {
                        if (_Idata.stageID == _stage.stage_idx)
                        {
                            // Copies the matching invasion's party, guardian, guardian level and
                            // league item into a fresh object.
                            _stageData = new InvasionData(_Idata.stageID, _Idata.AttackerName);
                            _stageData.SetParty(_Idata.party);
                            _stageData.PartyGuardianID = _Idata.PartyGuardianID;
                            _stageData.PartyGuardian_Lev = _Idata.PartyGuardian_Lev;
                            _stageData.oppLeagueItem = _Idata.oppLeagueItem;
                            break;
                        }
                    }

                    if (_stageData.stageID != StageID.Start)
                    {
                        // Starts the coroutine by name, which needs a Set_InvasionStage method on
                        // StageInfo that takes this one argument.
                        stageinfo.StartCoroutine("Set_InvasionStage", _stageData);
                    }
                    else
                    {
                        stageinfo.Set_Stage(_stage.stage_idx, false);
                    }
                }
                else
                {
                    // An owned stage gets true only when its hp is nonzero and it has no entry in
                    // the restore list; every other case passes false.
                    if (_stage.hp == 0)
                    {
                        stageinfo.Set_Stage(_stage.stage_idx, false);
                    }
                    else
                    {
                        bool _isRestore = false;
                        foreach (RestoreData _Rdata in PlayerData.instance.RestoreStage_List)
                        {
                            if (_Rdata.stageID == _stage.stage_idx)
                            {
                                _isRestore = true;
                                break;
                            }
                        }
                        
                        if (_isRestore)
                        {
                            stageinfo.Set_Stage(_stage.stage_idx, false);    
                        }
                        else
                        {
                            stageinfo.Set_Stage(_stage.stage_idx, true);
                        }
                    }
                }
                break;
            }
        }
    }

    public void OnClick()
    {
        // Cycles within the unlocked range. 0 pins easy. 1 toggles between easy and normal, and
        // any other level becomes normal. 2 steps easy to normal to hard and back to easy, and any
        // other level becomes hard. Other stageDifficulty values leave the level unchanged. For
        // example, with 2 and normal, one click gives hard and the next gives easy.
        switch (PlayerData.instance.stageDifficulty)
        {
            case 0:
                PlayerData.instance.battleDifficulty = Difficulty.easy;
                break;
            case 1:
                if (PlayerData.instance.battleDifficulty == Difficulty.easy)
                {
                    PlayerData.instance.battleDifficulty = Difficulty.normal;
                }
                else if (PlayerData.instance.battleDifficulty == Difficulty.normal)
                {
                    PlayerData.instance.battleDifficulty = Difficulty.easy;
                }
                else
                {
                    PlayerData.instance.battleDifficulty = Difficulty.normal;
                }
                break;
            case 2:
                if (PlayerData.instance.battleDifficulty == Difficulty.hard)
                {
                    PlayerData.instance.battleDifficulty = Difficulty.easy;
                }
                else if (PlayerData.instance.battleDifficulty == Difficulty.normal)
                {
                    PlayerData.instance.battleDifficulty = Difficulty.hard;
                }
                else if (PlayerData.instance.battleDifficulty == Difficulty.easy)
                {
                    PlayerData.instance.battleDifficulty = Difficulty.normal;
                }
                else
                {
                    PlayerData.instance.battleDifficulty = Difficulty.hard;
                }
                break;
        }


        // The label is refreshed and the choice saved before the tables are swapped.
        Set();
        PlayerData.instance.Save_Option();

        // Normal uses the _hard tables, hard uses the _hell tables, and easy or any other value
        // uses the _normal tables.
        if (PlayerData.instance.battleDifficulty == Difficulty.normal)
        {
            PlayerData.instance.stageDB = PlayerData.instance.stageDB_hard;
            PlayerData.instance.dungeonDB = PlayerData.instance.dungeonDB_hard;
        }
        else if (PlayerData.instance.battleDifficulty == Difficulty.hard)
        {
            PlayerData.instance.stageDB = PlayerData.instance.stageDB_hell;
            PlayerData.instance.dungeonDB = PlayerData.instance.dungeonDB_hell;
        }
        else
        {
            PlayerData.instance.stageDB = PlayerData.instance.stageDB_normal;
            PlayerData.instance.dungeonDB = PlayerData.instance.dungeonDB_normal;
        }

        // Runs after the swap, so anything the rebuild reads from stageDB or dungeonDB sees the
        // new level.
        StageInfoRebuild();

    }

}
