/*
 * Holds references to the in-battle UI widgets and a BattleUIInfo model that the battle code fills
 * through GetBattleUIInfo. OnUpdate copies the model's team health ratios into the two sliders.
 * Init or OnInit must run first, because both create the model and OnUpdate reads it. The OnDefeat
 * and OnVictory variants activate a result page and pass it that battle's reward data. The dungeon
 * victory path scales drop chances by difficulty.
 */
using UnityEngine;
using System.Collections.Generic;

public class BattleUI : MonoBehaviour {

    /// <summary>
    /// Stays null until Init (only in one scene) or OnInit creates it. Until then OnUpdate would
    /// throw, and GetBattleUIInfo returns null.
    /// </summary>
    private BattleUIInfo battleUIInfo;

    public ingameLeagueUI leagueUIMan;

    public UISlider          team1HealthBar;
    public UISlider          team2HealthBar;
    public UnitPortraitHPManager team1PortraitHPMan;
    public UnitPortraitHPManager team2PortraitHPMan;

    public WinPage        victoryPage;
    public LosePage       defeatPage;
    public Warning        warningPage;
    public PvPLosePage    PvpdefeatPage;

    public GameBGM_Event        BGMEvent;
    public GameCameraSlider     CameraEvent;
    public GameFast_Event       FastEvent;

    public SummonManager        SummonMan;
    public ClassComboDescManager team1ClassComboDescMan;
    public ClassComboDescManager team2ClassComboDescMan;

    public GuardianManager      team1GuardianMan;
    public GuardianManager      team2GuardianMan;
    public GuardianActiveManager GuardianActiveMan;
    public BossTauntDesc         BossTauntDescMan;

    public GameObject m_kPSkillIcons;
    public GameObject m_kPSkillIconsEnemy;
    
    public UILabel m_LabelBattleTimer;
    /// <summary>
    /// Reads and writes the timer label's text directly, with no separate stored value.
    /// </summary>
    public string GS_BattleTimer
    {
        get
        {
            return m_LabelBattleTimer.text;
        }
        set
        {
            m_LabelBattleTimer.text = value;
        }
    }
	
    public void Init()
    {
        // Only in the scene named "BattleProto 03" does Init build the model and reset the pages.
        // In any other scene the call does nothing.
        if (Application.loadedLevelName == "BattleProto 03")
        {
            battleUIInfo = new BattleUIInfo();

            // The result and warning pages are optional and checked for null. leagueUIMan is not
            // checked and must be assigned.
            if (defeatPage != null)
            {
                defeatPage.gameObject.SetActiveRecursively(false);
            }
            if (warningPage != null)
            {
                warningPage.gameObject.SetActiveRecursively(false);
            }
            if (victoryPage != null)
            {
                victoryPage.gameObject.SetActiveRecursively(false);
            }

            leagueUIMan.gameObject.SetActiveRecursively(true);
            leagueUIMan.OnHide();

        }
    }

    /// <summary>
    /// BattleUI 인터페이스 클래스의 초기구현 메소드.
    /// </summary>
    public void OnInit()
    {

        battleUIInfo = new BattleUIInfo();
        // The timer label is reset to the text "90" on every OnInit.
        GS_BattleTimer = 90.ToString();
        if (defeatPage != null)
        {
            defeatPage.gameObject.SetActiveRecursively(false);
        }
        if (warningPage != null)
        {
            warningPage.gameObject.SetActiveRecursively(false);
        }
        if (victoryPage != null)
        {
            victoryPage.gameObject.SetActiveRecursively(false);
        }
        // The league panel is shown only when PlayerData exists, a league battle is flagged and
        // the challenge-mode flag is off. In every case the panel's object is activated first, and
        // its OnShow or OnHide then decides what is visible.
        if (PlayerData.instance != null && PlayerData.instance.bLeague && !PlayerData.instance.GetSetChallengeModeBattleFalg)
        {
            leagueUIMan.gameObject.SetActiveRecursively(true);
            leagueUIMan.OnShow();
        }
        else
        {

            leagueUIMan.gameObject.SetActiveRecursively(true);
            leagueUIMan.OnHide();
        }
	    Transform  trans =  m_kPSkillIcons.GetComponent<Transform> () ;
	
	    // Enumerating a Transform yields only its direct children. This hides every icon under
	    // both skill icon containers while the containers themselves stay active.
	    foreach (Transform t in trans)
	    {
	        t.gameObject.SetActive(false);
	
	    }
        Transform trans2 = m_kPSkillIconsEnemy.GetComponent<Transform>();

        foreach (Transform t in trans2)
        {
            t.gameObject.SetActive(false);
        }
    }

    public void OnUpdate()
    {
        // Each read recomputes the ratio from current and max health. With a max health of 0,
        // float division yields NaN or infinity instead of throwing.
        team1HealthBar.sliderValue = battleUIInfo.Team1HealthRatio;
        team2HealthBar.sliderValue = battleUIInfo.Team2HealthRatio;
    }

    public BattleUIInfo GetBattleUIInfo()
    {
        return battleUIInfo;
    }


    /// <summary>
    /// Both OnDefeat overloads use the same defeat page. They differ only in whether a stage or a
    /// dungeon ID is passed on.
    /// </summary>
    public void OnDefeat(StageID _ID)
    {
        defeatPage.gameObject.SetActiveRecursively(true);
        defeatPage.Set_StageID(_ID);

    }

    public void OnDefeat(DungeonID _ID)
    {
        defeatPage.gameObject.SetActiveRecursively(true);
        defeatPage.Set_DungeonID(_ID);

    }
    public void OnDefeatLeague()
    {
        PvpdefeatPage.gameObject.SetActiveRecursively(true);
        // Only the loss reward from the current PvP data is handed to the PvP defeat page.
        PvPDB.PvPData pvpdata = PlayerData.instance.pvpDB.GetPvPData();
        //머니 지급 Call
        PvpdefeatPage.Set_Reward(pvpdata.lose_reward);

    }

    public void OnVictoryByChallengeModeBattle()
    {
        victoryPage.gameObject.SetActiveRecursively(true);
        victoryPage.Set_ChallengeMode(true);
    }

    public void OnDefeatChallengeModeBattle()
    {
        defeatPage.gameObject.SetActiveRecursively(true);
        defeatPage.Set_ChallengeModeBattle();
    }
    public void OnVictory(
            int stageID,
            int gold,
            System.Collections.Generic.List<int> itemsIDs,
            System.Collections.Generic.List<int> itemStars,
            int special,
            ItemUI kPSkill,
            CharactorUI kUnit,
            int map,
			int iXp
        )
    {
        victoryPage.gameObject.SetActiveRecursively(true);
        victoryPage.Set_Reward(stageID,  gold, 0, itemsIDs, itemStars, special, kPSkill, 0, kUnit, map, iXp);
    }

    public void OnVictory(DungeonID _ID)
    {
        DungeonDB.StageData data = PlayerData.instance.dungeonDB.GetStageData(_ID);

        int gold = PlayerData.instance.dungeonDB.Get_reward(_ID);

        float itemRatio = PlayerData.instance.dungeonDB.GetStage_rewarditem_ratio(_ID);
        // Normal difficulty divides the item drop chance by 5 and hard doubles it, so 0.5 becomes
        // 0.1 or 1.0. Any other difficulty leaves it unchanged. The result is not clamped.
        if (PlayerData.instance.battleDifficulty == Difficulty.normal)
        {
            itemRatio /= 5;
        }
        else if (PlayerData.instance.battleDifficulty == Difficulty.hard)
        {
            itemRatio *= 2;
        }

        float tier1ratio = data.reward_tier1_item_ratio;
        float tier2ratio = data.reward_tier2_item_ratio;
        float tier3ratio = data.reward_tier3_item_ratio;

        float star1Ratio = data.reward_star1_item_ratio;
        float star2Ratio = data.reward_star2_item_ratio;
        float star3Ratio = data.reward_star3_item_ratio;
        
        EssenseID itemID1 = PlayerData.instance.dungeonDB.Get_specialItem(_ID);

        // The treasure map chance gets the same difficulty scaling as the item chance.
        float monsterRatio = PlayerData.instance.dungeonDB.GetStage_reward_treasuremap_ratio(_ID);
        if (PlayerData.instance.battleDifficulty == Difficulty.normal)
        {
            monsterRatio /= 5;
        }
        else if (PlayerData.instance.battleDifficulty == Difficulty.hard)
        {
            monsterRatio *= 2;
        }

        float lv1_ratio = data.reward_lev1_treasuremap_ratio;
        float lv2_ratio = data.reward_lev2_treasuremap_ratio;
        float lv3_ratio = data.reward_lev3_treasuremap_ratio;
        float lv4_ratio = data.reward_lev4_treasuremap_ratio;
        float lv5_ratio = data.reward_lev5_treasuremap_ratio;
        
        victoryPage.gameObject.SetActiveRecursively(true);
        // The victory page gets the stage gold with no streak bonus, the item chance with its tier
        // and star split, the special item, no big money, and the map chance with its split across
        // five levels.
        victoryPage.Set_Reward(

                    gold,
                    0,  // 골드 스트릭 보너스 없음.
                    itemRatio,
                    tier1ratio, tier2ratio, tier3ratio,
                    star1Ratio, star2Ratio, star3Ratio,
        
                    itemID1,
                    0, // 빅 머니 없음.
                    monsterRatio,
                    lv1_ratio, lv2_ratio, lv3_ratio, lv4_ratio, lv5_ratio

                    );
    }

    public void OnVictoryLeague(int gold, int goldStreakBonus, int cash)
    {
        // 아이템 보상
        float tier1ratio = 0f, tier2ratio = 0f, tier3ratio = 0f;
        float star1Ratio = 0f, star2Ratio = 0f, star3Ratio = 0f;
        // A league win grants no items or maps: every ratio is zero and the item is None. Only
        // gold, the streak bonus and cash reach the page.
        float itemRatio = 0f;

        EssenseID item1 = EssenseID.None;
        float monsterRatio = 0f;

        float lv1_ratio = 0f, lv2_ratio = 0f, lv3_ratio = 0f, lv4_ratio = 0f, lv5_ratio = 0f;
        victoryPage.gameObject.SetActiveRecursively(true);

        // The real-time timestamp is saved before the page is filled. It comes from network time
        // when bNetworkPlayerData is set and from the local clock otherwise.
        if (GameMain.instance.bNetworkPlayerData)
        {
            //게임시작 리얼타임(네트워크타임)을 저장한다.
            PlayerData.instance.Save_LastRealDate_NET();
        }
        else
        {
            //게임시작 리얼타임(로컬타임)을 저장한다.
            PlayerData.instance.lastRealDate_Save();
        }
        int gold1 = gold;
        int temp = goldStreakBonus;
        victoryPage.Set_Reward(
            gold1,
            temp,
            itemRatio,
            tier1ratio, tier2ratio, tier3ratio,
            star1Ratio, star2Ratio, star3Ratio,

            item1,
            cash,
            monsterRatio,
            lv1_ratio, lv2_ratio, lv3_ratio, lv4_ratio, lv5_ratio
            );
    }


}
