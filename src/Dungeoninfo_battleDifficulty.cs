/*
 * A difficulty toggle on the dungeon info panel. OnClick moves PlayerData.battleDifficulty to the
 * next setting allowed by stageDifficulty. It then mirrors the choice into three flags and a
 * localized label, saves the options, and swaps PlayerData's stage and dungeon tables to match.
 * Last, it asks DungeonInfo to reload the selected stage.
 */
using System;
using UnityEngine;

public class Dungeoninfo_battleDifficulty : MonoBehaviour
{
    public UILabel _title;
	public UILabel _val;

    public DungeonManager dungeonMan;
    public DungeonInfo dungeoninfo;

    private Boolean _isEasyMode;
    private Boolean _isNormalMode;
    private Boolean _isHardMode;

    public void Set()
    {
        // Any value other than normal or hard is treated as easy.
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
            _isEasyMode = true;
            _isNormalMode = false;
            _isHardMode = false;

        }
        Rebuild();
    }

    public void Rebuild()
    {
        // The title and value labels are filled from the localization keys; the value follows the
        // flags set in Set.
        _title.text = Localization.instance.Get("difficulty_Setup");
        if (_isHardMode == true)
        {
            _val.text = Localization.instance.Get("hardLevel_Setup");
        }
        else if (_isNormalMode == true)
        {
            _val.text = Localization.instance.Get("normalLevel_Setup");
        }
        else
        {
            _val.text = Localization.instance.Get("easyLevel_Setup");
        }
    }

    /// <summary>
    /// Set_Stage is called again only if the panel's selected stage id is in dungeonMan's list;
    /// otherwise nothing is refreshed.
    /// </summary>
    public void DungeonInfoRebuild()
    {
        foreach (DungeonUI dungeon in dungeonMan.dungeons)
        {
            if (dungeoninfo._selectStageidx == dungeon.dungeon_idx)
            {
                dungeoninfo.Set_Stage(dungeon.dungeon_idx);
                break;
            }
        }
    }

    public void OnClick()
    {
        // stageDifficulty decides how far the toggle can go. At easy it always forces easy. At
        // normal it switches between easy and normal. At hard it cycles easy, normal, hard, then
        // back to easy. Any other stageDifficulty value leaves battleDifficulty unchanged.
        switch (PlayerData.instance.stageDifficulty)
        {
            case (int)Difficulty.easy:
                PlayerData.instance.battleDifficulty = Difficulty.easy;
                break;
            case (int)Difficulty.normal:
                if (PlayerData.instance.battleDifficulty == Difficulty.easy)
                    PlayerData.instance.battleDifficulty = Difficulty.normal;
                else if (PlayerData.instance.battleDifficulty == Difficulty.normal)
                    PlayerData.instance.battleDifficulty = Difficulty.easy;
                else PlayerData.instance.battleDifficulty = Difficulty.normal;
                break;
            case (int)Difficulty.hard:
                if (PlayerData.instance.battleDifficulty == Difficulty.hard)
                    PlayerData.instance.battleDifficulty = Difficulty.easy;
                else if (PlayerData.instance.battleDifficulty == Difficulty.normal)
                    PlayerData.instance.battleDifficulty = Difficulty.hard;
                else if (PlayerData.instance.battleDifficulty == Difficulty.easy)
                    PlayerData.instance.battleDifficulty = Difficulty.normal;
                else PlayerData.instance.battleDifficulty = Difficulty.hard;
                break;
        }

        // Set runs before the save, so the label already shows the new difficulty.
        Set();
        PlayerData.instance.Save_Option();


        // Each difficulty maps to the tables one step up in name: normal uses the _hard tables,
        // hard uses _hell, and easy uses _normal. DungeonInfoRebuild runs after this swap, so
        // Set_Stage is called with the new tables already in place.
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

        DungeonInfoRebuild();
    }
}
