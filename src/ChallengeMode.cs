/*
 * Runs the challenge-mode entry panel. It fetches a challenger list, draws a random opponent other
 * than the local player, and shows that opponent's units with summed stats. The player fills equip
 * slots from a paged list of owned units, and a battle starts from there. Control passes through
 * callbacks set on the MDNetwork singleton: challenger list, then GetChallengerListCallback, then
 * RandomSelectEnemy and a warrior-slot request, then GetChallengeWorrior, then one inventory
 * request per enemy unit. Enemy totals appear only after every one of those replies is counted.
 * Static fields (streak flag, stage index, owned-unit list, totals) survive between visits, so a
 * streak can resume after a battle without refetching owned units.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

// 대항전 진입 UI
public class ChallengeMode : MonoBehaviour, IpanelDepthManager
{
    //Guardian
    public GuardianManagement m_GuardianManager;

    //Player
    //Player Info
    private UILabel m_LabelPlayerName;
    /// <summary>
    /// Player stat labels are zeroed by InitVariables and rewritten by ProcessPlayerTotalAbility
    /// each time an equipped unit's inventory arrives or a unit is removed.
    /// </summary>
    private UILabel m_LabelPlayerHp;
    private UILabel m_LabelPlayerAtk;
    private UILabel m_LabelPlayerDef;

    //Guardian
    private UISprite m_SpritePlayerGuardian;
    /// <summary>
    /// Filled by InitUI from the children named "0", "1", … under Player/Guardian/Info;
    /// SetPlayerGuardian shows the first `level` icons and hides the rest.
    /// </summary>
    private List<UISprite> m_SpritePlayerGuardianStarIcon;

    //Equipment
    private List<Item_ChallengeUnit> m_PlayerEquipListByHierachy;

    //SubList
    private List<Item_ChallengeSummonUnit> m_PlayerSummonListByHierachy;

    //Enemy
    //Enemy Info
    private UILabel m_LabelEnemyName;
    /// <summary>
    /// Enemy stat labels stay at "0" until ProcessEnemyTotalAbility has counted one inventory reply
    /// per enemy unit.
    /// </summary>
    private UILabel m_LabelEnemyHp;
    private UILabel m_LabelEnemyAtk;
    private UILabel m_LabelEnemyDef;

    //Guardian
    private UISprite m_SpriteEnemyGuardian;
    /// <summary>
    /// Filled by InitUI from the children of Enemy/Guardian/Info; EnemyInfoList loops over that
    /// same child count when toggling them.
    /// </summary>
    private List<UISprite> m_SpriteEnemyGuardianStarIcon;

    //Equipment
    private List<Item_ChallengeUnit> m_EnemyEquipListByHierachy;

    //Player flow Infomation
    private string m_PlayerName;
    /// <summary>
    /// Index of the first party slot whose PartyslotbMain flag is true; if no flag is set, the loop
    /// leaves the previous value (0 on first use).
    /// </summary>
    private int m_PlayerGuardianIndex;
    /// <summary>
    /// Guardian shown on the player side and copied to GameMain.myPartyGuardianID for the battle.
    /// </summary>
    private GuardianID m_PlayerGuardianID;
    private int m_PlayerTotalHp;
    private int m_PlayerTotalAtk;
    private int m_PlayerTotalDef;
    /// <summary>
    /// Holds the same slot objects as m_PlayerEquipListByHierachy in the same order, rebuilt by
    /// InitVariables; its UnitClick flags mark which equip slot is selected.
    /// </summary>
    private List<Item_ChallengeParent> m_PlayerEquipList = new List<Item_ChallengeParent>();

    //Enemy Player flow Infomation
    private string m_EnemyName;
    /// <summary>
    /// Raw value from the warrior reply, cast to GuardianID for the sprite name and for GameMain.
    /// </summary>
    private int m_EnemyGuardianID;
    /// <summary>
    /// Truncated to int before GuardianUI.CalcLevel turns it into the star count.
    /// </summary>
    private float m_EnemyGuardianExp;
    private int m_EnemyTotalHp;
    private int m_EnemyTotalAtk;
    private int m_EnemyTotalDef;
    /// <summary>
    /// Number of units in the warrior reply; ProcessEnemyTotalAbility waits until m_EnemyUnitCount
    /// reaches it.
    /// </summary>
    private int m_EnemyGetTotalUnitCount;
    /// <summary>
    /// Counts inventory replies already handled for the current opponent; reset to 0 in
    /// EnemyInfoList.
    /// </summary>
    private int m_EnemyUnitCount;

    //ChallengeInfo
    private UILabel m_LabelChallengeName;
    /// <summary>
    /// Point, streak and record labels are written from m_PlayerPoint, m_WinningStreak and m_Record
    /// in InitVariables.
    /// </summary>
    private UILabel m_LabelChallengePlayerPoint;
    private UILabel m_LabelChallengeWinStreak;
    private UILabel m_LabelChallengeRecord;
    private UILabel m_LabelChallengePlayerWin;

    /// <summary>
    /// Set to the fixed text "+10" by InitVariables.
    /// </summary>
    private UILabel m_LabelEnemyRewardValue;

    //Button_StartBattle
    private UISprite m_SpriteStartButton;

    private UISprite m_SpriteCash;
    private UILabel m_LabelCashValue;
    private UILabel m_LabelStartButton;

    //Button_Close
    private UILabel m_LabelCloseButton;
    private UISprite m_SpriteCloseButton;

    //Mode Explain
    private UILabel m_LabelModeExplain;

    //Challenge Mode information
    private int m_PlayerPoint = 0;
    /// <summary>
    /// A value above zero makes ProcessSetGameTime skip starting the challenge timer.
    /// </summary>
    private int m_WinningStreak = 0;
    private int m_Record = 0;
    private int m_CashCost = 0;

    //Summon 7 Unit Setting
    private float m_FirstPage_Summon = 0;
    /// <summary>
    /// These hold the first and last list indices of the current summon page, as computed by the
    /// FirstPage and LastPage getters.
    /// </summary>
    private float m_LastPage_summon = 0;
    /// <summary>
    /// ceil(count / 7), set whenever the owned-unit list is loaded or redrawn; 0 until then.
    /// </summary>
    private int m_totalPage_Summon = 0;
    /// <summary>
    /// One-based page number; InitVariables resets it to 1.
    /// </summary>
    private int m_currentPage_Summon = 1;

    //key : _wholeIdx
    private Dictionary<int, Item_ChallengeParent> m_ChallengerItemDic;
    /// <summary>
    /// Maps the WholeIdx of a unit placed in an equip slot to that slot, so
    /// SetPlayerUnitInventoryData can route an inventory reply to the right slot.
    /// </summary>
    private Dictionary<int, Item_ChallengeParent> m_PlayerItemDic;

    /// <summary>
    /// Maps a position in the challenger list to a player name, with the local player's own entry
    /// left out, so the keys can have gaps.
    /// </summary>
    private Dictionary<int, string> m_randEnemyPlayerDic;
    private List<int> m_EnemyKeyList;

    /// <summary>
    /// Built in ChallengeStartClick from the filled player and enemy slots and handed to PlayerData
    /// as the two battle parties.
    /// </summary>
    private List<CharactorUI> m_ChallengeEquipPlayerForPlayerData;
    private List<CharactorUI> m_ChallengeEquipEnemyForPlayerData;
    /// <summary>
    /// Static so the owned units, their dead state and their order survive a battle; equip slots
    /// store positions in this list in HaveSummonIndex.
    /// </summary>
    private static List<Item_ChallengeParent> m_ChallengeSummonList;

    /// <summary>
    /// Equip slot last clicked; a summon click places its unit here, and On_UnitDeleteClick empties
    /// it. The field defaults to 0.
    /// </summary>
    private int m_unitListindex;
    private int m_summonUnitListindex;
    /// <summary>
    /// Set when an equip slot is clicked and cleared after a removal, so On_UnitDeleteClick acts at
    /// most once per click.
    /// </summary>
    private bool m_bDeleteEquipUnitItem;

    //Stage
    private static int ms_RandomStageIdx;
    /// <summary>
    /// Stays false until every enemy inventory reply is counted; until then Receive_ChildItemInfo
    /// ignores all clicks.
    /// </summary>
    private bool m_bEnemyDataRecieveOk;

    //Winning Streak
    private static bool m_IsWinningStreak;

    //Popup
    private Confirm m_ConfirmPopup;

    /// <summary>
    /// When true, the parameterless Init skips every network fetch and only reopens the panel.
    /// </summary>
    public static bool GetSetWiningStreak
    {
        get
        {
            return m_IsWinningStreak;
        }
        set
        {
            m_IsWinningStreak = value;
        }
    }

    /// <summary>
    /// Entry point. On a streak it just reopens and hides the loading bar; otherwise it asks for
    /// the challenge slot and the challenger list, and GetChallengerListCallback handles the list.
    /// </summary>
    public void Init()
    {
        PlayerData.instance.LoadingBar(true);

        PlayerData.instance.ChallengeMode = true;

        if (GetSetWiningStreak)
        {
            OnOpen();

            PlayerData.instance.LoadingBar(false);
        }
        else
        {
            // The list reply is routed to GetChallengerListCallback through the callback assigned
            // just below.
            Singleton<MDNetwork>.Instance.WebRequestGetChallengeSlot();
            Singleton<MDNetwork>.Instance.WebRequestGetChallengerListEx(PlayerData.instance.Playername, 30);

            Singleton<MDNetwork>.Instance.CallbackGetChallengerList = GetChallengerListCallback;

            // Keeps the flag false and the streak at zero, so a fresh run shows 0W and
            // ProcessSetGameTime may start the timer.
            GetSetWiningStreak = false;

            m_WinningStreak = 0;
        }
    }

    //연승중일때. 전투후 우리 승리했을때 코드
    public void Init(int _rewardCount, int _winPoint, int _winCount, int _maxWinCount)
    {
        // Called when returning after a won streak battle. It reopens the panel and takes points,
        // streak and record from the arguments. It draws a new opponent from the names kept from
        // the earlier list. InitVariables runs last; because ChallengeStartClick set the stage
        // index above zero, it keeps the owned-unit list.
        Debug.Log("Second Access");

        OnOpen();

        GetSetWiningStreak = true;
        m_PlayerPoint = _winPoint;
        m_WinningStreak = _winCount;
        m_Record = _maxWinCount;

        // Set before RandomSelectEnemy sends its request, so the warrior reply reaches
        // GetChallengeWorrior.
        Singleton<MDNetwork>.Instance.CallBackChallengeWarriors = GetChallengeWorrior;

        RandomSelectEnemy();

        InitVariables();
    }

    /// <summary>
    /// Resets paging, labels and both sides' slots. It chooses between starting a fresh owned-unit
    /// list and redrawing the one kept from the previous battle. It writes to fields found by
    /// InitUI, so InitUI must have run at least once.
    /// </summary>
    private void InitVariables()
    {
        m_FirstPage_Summon = 0;
        m_LastPage_summon = 0;
        m_totalPage_Summon = 0;
        m_currentPage_Summon = 1;

        // 연승이 처음 시작 일때만
        if (ms_RandomStageIdx <= 0)
        {
            // Fresh run: empties the static owned-unit list and the player slot map;
            // GetUnitReadyAndHave_PlayerSummonList refills the list.
            m_ChallengeSummonList = new List<Item_ChallengeParent>();
            m_PlayerItemDic = new Dictionary<int, Item_ChallengeParent>();
        }
        else // 연승이 이어질 때
        {
            // Continuing streak: recomputes the page count from the kept list, for example 15
            // units give ceil(15 / 7) = 3 pages.
            m_totalPage_Summon = Mathf.CeilToInt(m_ChallengeSummonList.Count / 7.0f);

            // Selection flags from the last battle are cleared because the equip slots are emptied
            // further down.
            m_ChallengeSummonList.ForEach(e => e.UnitClick = false);

            // Redraws page 1, since m_currentPage_Summon was reset to 1 above.
            AddSummonUnits(FirstPage, LastPage, m_ChallengeSummonList);
        }

        // Blocks slot clicks until the new opponent's inventories have all been counted.
        m_bEnemyDataRecieveOk = false;

        // Rebuilt below from the hierarchy slots so both lists index the same slots.
        m_PlayerEquipList = new List<Item_ChallengeParent>();

        // Totals start at "0"; the Process…TotalAbility methods overwrite them as inventory
        // replies arrive.
        m_LabelPlayerHp.text = "0";
        m_LabelPlayerAtk.text = "0";
        m_LabelPlayerDef.text = "0";
        m_LabelEnemyHp.text = "0";
        m_LabelEnemyAtk.text = "0";
        m_LabelEnemyDef.text = "0";

        m_LabelChallengeName.text = Localization.instance.Get("ChallengeName");
        m_LabelPlayerName.text = PlayerData.instance.Playername.ToString();
        m_LabelChallengePlayerPoint.text = m_PlayerPoint.ToString() + " P";
        m_LabelChallengeWinStreak.text = m_WinningStreak.ToString() + "W";
        m_LabelChallengeRecord.text = "REC.";
        m_LabelChallengePlayerWin.text = m_Record.ToString() + "W";
        m_LabelEnemyRewardValue.text = "+10";
        m_LabelCashValue.text = string.Empty;
        m_LabelCloseButton.text = Localization.instance.Get("Close");
        m_LabelModeExplain.text = Localization.instance.Get("ChallengeMode_ModeExplain");

        // Re-shows the start button, which the empty-challenger-list path hides.
        m_SpriteStartButton.transform.parent.gameObject.SetActive(true);

        // An empty name here also makes ChallengeStartClick refuse to start until a warrior reply
        // fills it.
        m_LabelEnemyName.text = string.Empty;

        // Enemy slots are cleared; EnemyInfoList refills them.
        m_EnemyEquipListByHierachy.ForEach(e => e.InitUnitInfo());

        m_EnemyEquipListByHierachy.ForEach(e => e.InitEnemyEquip());

        // Each player slot is reset, unselected and cleared, then added to m_PlayerEquipList in
        // hierarchy order.
        foreach(var iter in m_PlayerEquipListByHierachy)
        {
            iter.Init();
            iter.UnSelectUnit();
            iter.InitUnitInfo();

            m_PlayerEquipList.Add(iter);
        }

        // GuardianID.None makes SetPlayerGuardian take the guardian of the first main party slot.
        SetPlayerGuardian(GuardianID.None);
    }

    /// <summary>
    /// Shows a guardian on the player side and copies it, with its level, to GameMain for the
    /// battle. GuardianID.None means "use the party's main guardian"; any other value is shown as
    /// given.
    /// </summary>
    public void SetPlayerGuardian(GuardianID _guardianID)
    {
        int level = 0;

        if (_guardianID == GuardianID.None)
        {
            // Picks the first index whose PartyslotbMain flag is true.
            for (int i = 0; i < PlayerData.instance.PartyslotbMain.Count; i++)
            {
                if (PlayerData.instance.PartyslotbMain[i])
                {
                    m_PlayerGuardianIndex = i;

                    break;
                }
            }

            m_PlayerGuardianID = PlayerData.instance.PartyslotGuardian[m_PlayerGuardianIndex];

            // The sprite name is built from the enum's name, so renaming a GuardianID member
            // changes the sprite that is looked up.
            m_SpritePlayerGuardian.spriteName = "guardian_illust_" + m_PlayerGuardianID.ToString();

            // Guardian_exp is indexed by the enum value.
            float exp = PlayerData.instance.Guardian_exp[(int)m_PlayerGuardianID];

            // Exp is truncated to int before the level is computed.
            level = GuardianUI.CalcLevel((int)exp);

            // Level 3 with five icons shows icons 0–2 and hides 3–4; a level above the icon count
            // shows every icon.
            for (int i = 0; i < m_SpritePlayerGuardianStarIcon.Count; i++)
            {
                if (i < level)
                    m_SpritePlayerGuardianStarIcon[i].gameObject.SetActive(true);
                else
                    m_SpritePlayerGuardianStarIcon[i].gameObject.SetActive(false);
            }
        }
        else
        {
            // An explicit guardian replaces the party choice without changing
            // m_PlayerGuardianIndex.
            m_PlayerGuardianID = _guardianID;
            m_SpritePlayerGuardian.spriteName = "guardian_illust_" + m_PlayerGuardianID.ToString();

            float exp = PlayerData.instance.Guardian_exp[(int)m_PlayerGuardianID];

            level = GuardianUI.CalcLevel((int)exp);

            for (int i = 0; i < m_SpritePlayerGuardianStarIcon.Count; i++)
            {
                if (i < level)
                    m_SpritePlayerGuardianStarIcon[i].gameObject.SetActive(true);
                else
                    m_SpritePlayerGuardianStarIcon[i].gameObject.SetActive(false);
            }
        }

        // The battle reads the player guardian and its level from GameMain.
        GameMain.instance.myPartyGuardianID = m_PlayerGuardianID;
        GameMain.instance.myPartyGuardian_Lev = level;
    }

    //Callback function setting
    private void GetChallengerListCallback(List<object> _list)
    {
        // A non-empty list starts a fresh run: it builds the UI, resets the variables and asks for
        // ready and owned slots. It then parses the list and draws an opponent. An empty list
        // opens the panel with the start button hidden and offers a paid retry.
        if (_list.Count > 0)
        {
            // Resets the shared stage index before InitVariables, which takes its fresh-run branch
            // only when the index is zero or below.
            GetSetRandomStageIndex = StageID.None;

            OnOpen();

            // InitUI must precede InitVariables, which writes to the labels and slot lists InitUI
            // finds.
            InitUI();

            InitVariables();

            // Set now because RandomSelectEnemy, at the end of this method, sends the warrior
            // request.
            Singleton<MDNetwork>.Instance.CallBackChallengeWarriors = GetChallengeWorrior;

            // Both replies go to GetUnitReadyAndHave_PlayerSummonList: the first through
            // ReadySlotGet, the second through HaveSlotGet, which that handler sets on its first
            // call.
            Singleton<MDNetwork>.Instance.WebRequestGetReadySlot();
            Singleton<MDNetwork>.Instance.WebRequestGetHaveSlot();

            Singleton<MDNetwork>.Instance.ReadySlotGet = GetUnitReadyAndHave_PlayerSummonList;
        }
        else
        {
            // No challengers: the panel opens without a start button, and a cash popup offers a
            // retry.
            OnOpen();
            InitUI();

            m_SpriteStartButton.transform.parent.gameObject.SetActive(false);

            GameObject SubUI = GameObject.Find("04 - SubUI");

            UseConfirm _useconfirm = SubUI.transform.FindChild("00 - UseConfirm_mini").GetComponent<UseConfirm>();
            _useconfirm.gameObject.SetActive(true);
            _useconfirm._target = transform;
            // The last two strings name the public Yes and No handlers of this class, and
            // `_target` points the popup at this transform.
            _useconfirm.Set(Localization.instance.Get("ChallengeMode_Popup_Title"), Localization.instance.Get("ChallengeMode_Popup_Retry"), Buytype.CashItem, PlayerData.instance.m_ChallengeModeCashValue, 
                "RetryChallengeModeBattleByPopup_YesButton", "RetryChallengeModeBattleByPopup_NoButton");

            // Returns before parsing, so no opponent is drawn.
            return;
        }

        List<object> _tempList = new List<object>();
        m_randEnemyPlayerDic = new Dictionary<int, string>();
        m_EnemyKeyList = new List<int>();

        // Each entry is a dictionary whose "value" is a list; element 1 of that list is treated as
        // the player name below.
        foreach (Dictionary<string, object> dic in _list)
        {
            object _tempObject = GetDic(dic, "value");

            List<object> _playerInfoList = _tempObject as List<object>;

            _tempList.Add(_playerInfoList);
        }

        for (int i = 0; i < _tempList.Count; i++)
        {
            List<object> _dic = _tempList[i] as List<object>;

            // Skips the local player. For example, names [A, me, B] give keys 0 and 2, which
            // RandomSelectEnemy draws from.
            if (_dic[1].ToString() != PlayerData.instance.Playername)
            {
                m_randEnemyPlayerDic.Add(i, _dic[1].ToString());
            }
        }

        RandomSelectEnemy();
    }

    /// <summary>
    /// Forwards the warrior reply to EnemyInfoList, dropping `_items`.
    /// </summary>
    private void GetChallengeWorrior(string _name, List<int> _wholeIdx,
        List<int> _slot, List<int> _levels, List<string> _slotName,
        List<int> _rarity, List<float> _hp, List<float> _atk, List<float> _def,
        List<float> _addHp, List<float> _addAtk, List<float> _addDef,
        int _guardianID, float _guardianExp,
        List<LeagueItem> _items)
    {
        EnemyInfoList(_name, _wholeIdx, _slot, _levels, _slotName, _rarity, _hp, _atk, _def, _addHp, _addAtk, _addDef,
            _guardianID, _guardianExp);
    }

    /// <summary>
    /// Shows the opponent's name, guardian and units, and sends one inventory request per unit. The
    /// parallel lists must all be at least as long as `_wholeIdx`, since each is read at the same
    /// index. With zero units no request is sent, so m_bEnemyDataRecieveOk stays false and clicks
    /// remain blocked.
    /// </summary>
    private void EnemyInfoList(string _name, List<int> _wholeIdx,
        List<int> _slot, List<int> _levels, List<string> _slotName,
        List<int> _rarity, List<float> _hp, List<float> _atk, List<float> _def,
        List<float> _addHp, List<float> _addAtk, List<float> _addDef,
        int _guardianID, float _guardianExp)
    {
        m_EnemyName = _name;
        m_EnemyGuardianID = _guardianID;
        m_EnemyGuardianExp = _guardianExp;

        m_LabelEnemyName.text = m_EnemyName;

        // Totals and the reply counter restart for the new opponent.
        m_LabelEnemyHp.text = "0";
        m_LabelEnemyAtk.text = "0";
        m_LabelEnemyDef.text = "0";

        m_EnemyTotalHp = 0;
        m_EnemyTotalAtk = 0;
        m_EnemyTotalDef = 0;

        m_EnemyUnitCount = 0;

        // The star count comes from the hierarchy, matching the list InitUI built from the same
        // children.
        int iChildCountForGuardianStarIcon = base.transform.Find("Enemy/Guardian/Info").childCount;

        int level = GuardianUI.CalcLevel((int)m_EnemyGuardianExp);

        // The battle reads the opponent guardian and its level from GameMain.
        GameMain.instance.oppPartyGuardianID = (GuardianID)m_EnemyGuardianID;
        GameMain.instance.oppPartyGuardian_Lev = level;

        m_SpriteEnemyGuardian.spriteName = "guardian_illust_" + ((GuardianID)m_EnemyGuardianID).ToString();

        for (int i = 0; i < iChildCountForGuardianStarIcon; i++)
        {
            if (i < level)
                m_SpriteEnemyGuardianStarIcon[i].gameObject.SetActive(true);
            else
                m_SpriteEnemyGuardianStarIcon[i].gameObject.SetActive(false);
        }

        // Slot count comes from the hierarchy; with 5 slots and 3 units, slots 0–2 are filled and
        // 3–4 are hidden and cleared.
        int iChildCount = base.transform.Find("Enemy/ChoiceList").childCount;

        m_EnemyGetTotalUnitCount = _wholeIdx.Count;

        // A new map per opponent, so replies for a previous opponent's units find no entry.
        m_ChallengerItemDic = new Dictionary<int, Item_ChallengeParent>();

        for (int i = 0; i < iChildCount; i++)
        {
            Item_ChallengeParent m_ChallengerItem = m_EnemyEquipListByHierachy[i];

            if (i < m_EnemyGetTotalUnitCount)
            {
                m_ChallengerItem.OnOn();
                m_ChallengerItem.Init();

                m_ChallengerItem.SetUnitInfo(m_EnemyName, _wholeIdx[i], _slot[i], _levels[i], _slotName[i],
                    _rarity[i], _hp[i], _atk[i], _def[i], _addHp[i], _addAtk[i], _addDef[i]);

                // Keyed by WholeIdx; a repeated WholeIdx in one reply would make Dictionary.Add
                // throw.
                m_ChallengerItemDic.Add(_wholeIdx[i], m_ChallengerItem);

                // Each reply comes back through UnitInventoryInfo, which is pointed at
                // SetEnemyUnitInventoryData on every iteration.
                Singleton<MDNetwork>.Instance.WebRequestGetHeroInventoryForChallenge(m_ChallengerItem.Name, m_ChallengerItem.WholeIdx);

                Singleton<MDNetwork>.Instance.UnitInventoryInfo = SetEnemyUnitInventoryData;
            }
            else
            {
                m_ChallengerItem.OnOff();
                m_ChallengerItem.InitUnitInfo();
            }
        }

        PlayerData.instance.LoadingBar(false);
    }

    /// <summary>
    /// Handles one enemy unit's inventory. Each known item is added to that slot's hero inventory,
    /// and per-star stat bonuses are summed into HP, ATK and DEF. A power skill is set from items
    /// whose ID is above 2000. The sums are then stored on the slot, and the reply is counted
    /// toward the enemy total.
    /// </summary>
    private void SetEnemyUnitInventoryData(int _wholeIdx,
        int _inventoryCount,
        List<int> _inventoryID,
        List<int> _inventoryIndex,
        List<int> _inventoryStar,
        List<float> _inventoryDurability,
        List<int> kLevel)
    {
        int wholeIdx = _wholeIdx;
        int inventoryCount = _inventoryCount;

        List<int> _inventoryItemID = _inventoryID;
        List<int> _inventoryItemIndex = _inventoryIndex;
        List<int> _inventoryStarGrade = _inventoryStar;
        List<float> _inventoryDurabilityCount = _inventoryDurability;

        float hpAdd = 0f;
        float atkAdd = 0f;
        float defAdd = 0f;

        for (int i = 0; i < inventoryCount; ++i)
        {
            // Item IDs the item database does not know are skipped entirely, adding neither an
            // item nor stats.
            ItemData itemdata = PlayerData.instance.itemDB.GetItemData((ItemID)_inventoryItemID[i]);

            if (itemdata == null)
                continue;

            ItemUI item = new ItemUI((ItemID)_inventoryItemID[i], _inventoryItemIndex[i]);

            item.star = (ItemStar)_inventoryStarGrade[i];

            Item_ChallengeParent m_Value;

            // The slot is looked up by WholeIdx from the map EnemyInfoList filled.
            m_ChallengerItemDic.TryGetValue(wholeIdx, out m_Value);

            Item_ChallengeUnit m_ChallengerItem = m_Value as Item_ChallengeUnit;

            //Add item
            m_ChallengerItem.GetCharacterUI.heroinven.item.Add(item);

            // The star value picks the stat column: star 2 on a vitality item adds Stat2Star to
            // hpAdd, and a star outside 0–5 adds nothing.
            if (itemdata.StatEffected == EUnitStatistic.USTAT_VITATLITY)
            {
                if (_inventoryStar[i] == 0)
                    hpAdd += itemdata.StatBase;
                if (_inventoryStar[i] == 1)
                    hpAdd += itemdata.Stat1Star;
                if (_inventoryStar[i] == 2)
                    hpAdd += itemdata.Stat2Star;
                if (_inventoryStar[i] == 3)
                    hpAdd += itemdata.Stat3Star;
                if (_inventoryStar[i] == 4)
                    hpAdd += itemdata.Stat4Star;
                if (_inventoryStar[i] == 5)
                    hpAdd += itemdata.Stat5Star;
            }

            if (itemdata.StatEffected == EUnitStatistic.USTAT_DAMAGE)
            {
                if (_inventoryStar[i] == 0)
                    atkAdd += itemdata.StatBase;
                if (_inventoryStar[i] == 1)
                    atkAdd += itemdata.Stat1Star;
                if (_inventoryStar[i] == 2)
                    atkAdd += itemdata.Stat2Star;
                if (_inventoryStar[i] == 3)
                    atkAdd += itemdata.Stat3Star;
                if (_inventoryStar[i] == 4)
                    atkAdd += itemdata.Stat4Star;
                if (_inventoryStar[i] == 5)
                    atkAdd += itemdata.Stat5Star;
            }

            if (itemdata.StatEffected == EUnitStatistic.USTAT_DEFENSE)
            {
                if (_inventoryStar[i] == 0)
                    defAdd += itemdata.StatBase;
                if (_inventoryStar[i] == 1)
                    defAdd += itemdata.Stat1Star;
                if (_inventoryStar[i] == 2)
                    defAdd += itemdata.Stat2Star;
                if (_inventoryStar[i] == 3)
                    defAdd += itemdata.Stat3Star;
                if (_inventoryStar[i] == 4)
                    defAdd += itemdata.Stat4Star;
                if (_inventoryStar[i] == 5)
                    defAdd += itemdata.Stat5Star;
            }

            //파워스킬 데이터 셋팅
            if ((int)itemdata.itemID > 2000)
            {
                // For example, item ID 2003 gives PowerSkillID 3, with its level taken from kLevel
                // at the same position; a later such item in the list overwrites an earlier one.
                m_ChallengerItem.GetCharacterUI.m_ePSkillID = (PowerSkillID)((int)itemdata.itemID - 2000);
                m_ChallengerItem.GetCharacterUI.m_iPSkillLevel = kLevel[i];
            }
        }

        // Totals are stored only for a known unit, and only then does the reply count toward
        // m_EnemyGetTotalUnitCount.
        if (m_ChallengerItemDic.ContainsKey(wholeIdx))
        {
            Item_ChallengeParent m_ItemData;

            m_ChallengerItemDic.TryGetValue(wholeIdx, out m_ItemData);

            // Assigned, not added, so the slot holds the bonuses from its latest reply.
            m_ItemData.ItemHp = hpAdd;
            m_ItemData.ItemAtk = atkAdd;
            m_ItemData.ItemDef = defAdd;

            ProcessEnemyTotalAbility();
        }
    }

    /// <summary>
    /// Player-side counterpart of SetEnemyUnitInventoryData. It routes through m_PlayerItemDic,
    /// filled when a summon unit is placed in an equip slot, and refreshes the player totals right
    /// away without counting replies.
    /// </summary>
    private void SetPlayerUnitInventoryData(
       int _wholeIdx,
       int _inventoryCount,
       List<int> _inventoryID,
       List<int> _inventoryIndex,
       List<int> _inventoryStar,
       List<float> _inventoryDurability,
       List<int> kLevels)
    {
        int wholeIdx = _wholeIdx;
        int inventoryCount = _inventoryCount;

        List<int> _inventoryItemID = _inventoryID;
        List<int> _inventoryItemIndex = _inventoryIndex;
        List<int> _inventoryStarGrade = _inventoryStar;
        List<float> _inventoryDurabilityCount = _inventoryDurability;

        float hpAdd = 0f;
        float atkAdd = 0f;
        float defAdd = 0f;

        for (int i = 0; i < inventoryCount; ++i)
        {
            ItemData itemdata = PlayerData.instance.itemDB.GetItemData((ItemID)_inventoryItemID[i]);

            if (itemdata == null)
                continue;

            ItemUI item = new ItemUI((ItemID)_inventoryItemID[i], _inventoryItemIndex[i]);

            item.star = (ItemStar)_inventoryStarGrade[i];

            Item_ChallengeParent m_Value;

            // Uses the slot recorded for this WholeIdx in Receive_ChildItemInfo.
            m_PlayerItemDic.TryGetValue(wholeIdx, out m_Value);

            Item_ChallengeUnit m_ChallengerItem = m_Value as Item_ChallengeUnit;

            //Add item
            m_ChallengerItem.GetCharacterUI.heroinven.item.Add(item);

            // Same star-to-column rule as the enemy side: stars 0–5 pick StatBase through
            // Stat5Star.
            if (itemdata.StatEffected == EUnitStatistic.USTAT_VITATLITY)
            {
                if (_inventoryStar[i] == 0)
                    hpAdd += itemdata.StatBase;
                if (_inventoryStar[i] == 1)
                    hpAdd += itemdata.Stat1Star;
                if (_inventoryStar[i] == 2)
                    hpAdd += itemdata.Stat2Star;
                if (_inventoryStar[i] == 3)
                    hpAdd += itemdata.Stat3Star;
                if (_inventoryStar[i] == 4)
                    hpAdd += itemdata.Stat4Star;
                if (_inventoryStar[i] == 5)
                    hpAdd += itemdata.Stat5Star;
            }

            if (itemdata.StatEffected == EUnitStatistic.USTAT_DAMAGE)
            {
                if (_inventoryStar[i] == 0)
                    atkAdd += itemdata.StatBase;
                if (_inventoryStar[i] == 1)
                    atkAdd += itemdata.Stat1Star;
                if (_inventoryStar[i] == 2)
                    atkAdd += itemdata.Stat2Star;
                if (_inventoryStar[i] == 3)
                    atkAdd += itemdata.Stat3Star;
                if (_inventoryStar[i] == 4)
                    atkAdd += itemdata.Stat4Star;
                if (_inventoryStar[i] == 5)
                    atkAdd += itemdata.Stat5Star;
            }

            if (itemdata.StatEffected == EUnitStatistic.USTAT_DEFENSE)
            {
                if (_inventoryStar[i] == 0)
                    defAdd += itemdata.StatBase;
                if (_inventoryStar[i] == 1)
                    defAdd += itemdata.Stat1Star;
                if (_inventoryStar[i] == 2)
                    defAdd += itemdata.Stat2Star;
                if (_inventoryStar[i] == 3)
                    defAdd += itemdata.Stat3Star;
                if (_inventoryStar[i] == 4)
                    defAdd += itemdata.Stat4Star;
                if (_inventoryStar[i] == 5)
                    defAdd += itemdata.Stat5Star;
            }

            //파워스킬 데이터 셋팅
            if ((int)itemdata.itemID > 2000)
            {
                // Item ID above 2000 sets the power skill to ID − 2000 with the level at the same
                // position.
                m_ChallengerItem.GetCharacterUI.m_ePSkillID = (PowerSkillID)((int)itemdata.itemID - 2000);
                m_ChallengerItem.GetCharacterUI.m_iPSkillLevel = kLevels[i];
            }
        }

        // After storing the bonuses, the whole player side is summed again.
        if (m_PlayerItemDic.ContainsKey(wholeIdx))
        {
            Item_ChallengeParent m_ItemData;

            m_PlayerItemDic.TryGetValue(wholeIdx, out m_ItemData);

            m_ItemData.ItemHp = hpAdd;
            m_ItemData.ItemAtk = atkAdd;
            m_ItemData.ItemDef = defAdd;

            ProcessPlayerTotalAbility();
        }
    }

    /// <summary>
    /// Sums TotalHP, TotalAtk and TotalDef over player slots with a non-empty SlotName. It
    /// publishes the sums to the static totals and to the labels.
    /// </summary>
    private void ProcessPlayerTotalAbility()
    {
        int _vitalAmount = 0;
        int _attackAmount = 0;
        int _defenceAmount = 0;

        for (int i = 0; i < m_PlayerEquipListByHierachy.Count; i++)
        {
            if (!string.IsNullOrEmpty(m_PlayerEquipListByHierachy[i].SlotName))
            {
                _vitalAmount += m_PlayerEquipListByHierachy[i].TotalHP;
                _attackAmount += m_PlayerEquipListByHierachy[i].TotalAtk;
                _defenceAmount += m_PlayerEquipListByHierachy[i].TotalDef;
            }
        }

        // Static so they stay readable after this panel is hidden.
        ChallengeMode_TotalHP = _vitalAmount;
        ChallengeMode_TotalATK = _attackAmount;
        ChallengeMode_TotalDEF = _defenceAmount;

        m_LabelPlayerHp.text = _vitalAmount.ToString();
        m_LabelPlayerAtk.text = _attackAmount.ToString();
        m_LabelPlayerDef.text = _defenceAmount.ToString();
    }

    /// <summary>
    /// Counts one inventory reply. When the count reaches the number of enemy units, it sums the
    /// filled enemy slots, shows the totals and enables clicks. For example, with 3 units the third
    /// reply triggers the sum.
    /// </summary>
    private void ProcessEnemyTotalAbility()
    {
        int _vitalAmount = 0;
        int _attackAmount = 0;
        int _defenceAmount = 0;

        m_EnemyUnitCount++;

        // 가져올 유닛 카운트와 인벤데이터를 가져온 유닛의 카운트를 체크
        if (m_EnemyUnitCount == m_EnemyGetTotalUnitCount)
        {
            for (int i = 0; i < m_EnemyEquipListByHierachy.Count; i++)
            {
                if (!string.IsNullOrEmpty(m_EnemyEquipListByHierachy[i].SlotName))
                {
                    _vitalAmount += m_EnemyEquipListByHierachy[i].TotalHP;
                    _attackAmount += m_EnemyEquipListByHierachy[i].TotalAtk;
                    _defenceAmount += m_EnemyEquipListByHierachy[i].TotalDef;
                }
            }

            // Clicks are accepted only from here on.
            m_bEnemyDataRecieveOk = true;

            m_LabelEnemyHp.text = _vitalAmount.ToString();
            m_LabelEnemyAtk.text = _attackAmount.ToString();
            m_LabelEnemyDef.text = _defenceAmount.ToString();

            // Both callbacks are cleared so later replies no longer reach this panel's enemy
            // handlers.
            Singleton<MDNetwork>.Instance.CallBackChallengeWarriors = null;
            Singleton<MDNetwork>.Instance.UnitInventoryInfo = null;
        }
    }

    // PlayerSummoenListCallback
    private void GetUnitReadyAndHave_PlayerSummonList(int slotCount,
                List<int> slotWholeidx, List<int> slot, List<int> slotrarity, List<int> slotlev, List<float> slotexp, List<string> slotname,
                List<float> slotHp, List<float> slotATK, List<float> slotDEF, List<int> slotDiligence, List<int> slotIntelligence, List<int> slotPhysical, List<int> slotCourage,
                List<int> slotAddPoint, List<float> slotHP_ADD, List<float> slotATK_ADD, List<float> slotDEF_ADD, List<float> slotExam_ADD,
                List<int> slotidx)
    {
        // Each reply appends its units to the static list; the stat fields are copied across, and
        // the other lists go unused.
        for (int i = 0; i < slotCount; i++)
        {
            Item_ChallengeParent summonUnit = new Item_ChallengeSummonUnit();

            summonUnit.Name = PlayerData.instance.Playername;
            summonUnit.WholeIdx = slotWholeidx[i];
            summonUnit.Slot = slot[i];
            summonUnit.Rarity = slotrarity[i];
            summonUnit.Level = slotlev[i];
            summonUnit.SlotName = slotname[i];
            summonUnit.Hp = slotHp[i];
            summonUnit.Atk = slotATK[i];
            summonUnit.Def = slotDEF[i];
            summonUnit.AddHp = slotHP_ADD[i];
            summonUnit.AddAtk = slotATK_ADD[i];
            summonUnit.AddDef = slotDEF_ADD[i];

            m_ChallengeSummonList.Add(summonUnit);
        }

        // On the first call HaveSlotGet is unset, so this method registers itself for the
        // owned-slot reply and waits. A call made with it set sorts, pages and shows everything
        // gathered so far.
        if (Singleton<MDNetwork>.Instance.HaveSlotGet == null)
        {
            Singleton<MDNetwork>.Instance.HaveSlotGet = GetUnitReadyAndHave_PlayerSummonList;
        }
        else
        {
            // ChallengeModeSort orders by WholeIdx, highest first.
            m_ChallengeSummonList.Sort(new ChallengeModeSort());

            // For example, 10 units give ceil(10 / 7) = 2 pages.
            m_totalPage_Summon = Mathf.CeilToInt(m_ChallengeSummonList.Count / 7.0f);

            // Shows the current page, which InitVariables reset to page 1.
            AddSummonUnits(FirstPage, LastPage, m_ChallengeSummonList);

            PlayerData.instance.LoadingBar(false);
        }
    }

    /// <summary>
    /// Draws list indices _firstPage through _lastPage into the seven summon slots. Every slot is
    /// hidden and reset first, so a short last page leaves no stale units.
    /// </summary>
    private void AddSummonUnits(int _firstPage, int _lastPage, List<Item_ChallengeParent> _list)
    {
        //페이지 바꿀때 공백 안보이도록.
        for(int i = 0; i < m_PlayerSummonListByHierachy.Count; i++)
        {
            m_PlayerSummonListByHierachy[i].OnOff();
            m_PlayerSummonListByHierachy[i].Init();
        }

        // An empty list leaves all slots hidden.
        if (_list.Count <= 0)
            return;

        for (int _tempNum = _firstPage; _tempNum <= _lastPage; _tempNum++)
        {
            // The list index maps to a slot by modulo 7; page 2 covers indices 7–13, which land in
            // slots 0–6.
            int _listIndex = _tempNum % 7;

            m_PlayerSummonListByHierachy[_listIndex].OnOn();

            m_PlayerSummonListByHierachy[_listIndex].SetUnitInfo(_list[_tempNum].Name, _list[_tempNum].WholeIdx,
                _list[_tempNum].Slot, _list[_tempNum].Level, _list[_tempNum].SlotName,
                _list[_tempNum].Rarity, _list[_tempNum].Hp, _list[_tempNum].Atk, _list[_tempNum].Def,
                _list[_tempNum].AddHp, _list[_tempNum].AddAtk, _list[_tempNum].AddDef);

            // Re-applies dead and selected state for the whole shown range; this runs once for
            // each unit shown.
            SummonUnitListRefresh(_firstPage, _lastPage);
        }
    }

    /// <summary>
    /// Copies each shown unit's dead flag and UnitClick flag from the static list onto its
    /// on-screen slot.
    /// </summary>
    private void SummonUnitListRefresh(int _firstPage, int _lastPage)
    {
        for (int _temp = _firstPage; _temp <= _lastPage; _temp++)
        {
            int _listPageNum = _temp % 7;

            if (m_ChallengeSummonList.Count <= 0)
                return;

            Item_ChallengeSummonUnit m_referenceUnit = m_ChallengeSummonList[_temp] as Item_ChallengeSummonUnit;

            // Dead units keep their dead sprite across page changes and battles because the flag
            // lives on the static list entry.
            if (m_referenceUnit.GetSetDeadSprite)
                m_PlayerSummonListByHierachy[_listPageNum].SetDeadSprite = true;
            else
                m_PlayerSummonListByHierachy[_listPageNum].SetDeadSprite = false;

            if (m_ChallengeSummonList[_temp].UnitClick)
            {
                m_PlayerSummonListByHierachy[_listPageNum].SelectUnit();
            }
            else
            {
                m_PlayerSummonListByHierachy[_listPageNum].UnSelectUnit();
            }
        }
    }

    /// <summary>
    /// Redraws the selection state of the equip slots from the UnitClick flags in
    /// m_PlayerEquipList, which has the same length and order as the hierarchy list.
    /// </summary>
    private void ChallengeUnitListRefresh()
    {
        for (int _tempNum = 0; _tempNum < m_PlayerEquipListByHierachy.Count; _tempNum++)
        {
            // The clicked slot shows the select-button state if empty and the selected state if
            // filled.
            if (m_PlayerEquipList[_tempNum].UnitClick)
            {
                if (string.IsNullOrEmpty(m_PlayerEquipListByHierachy[_tempNum].Name))
                {
                    m_PlayerEquipListByHierachy[_tempNum].SelectButtonClick();
                }
                else
                {
                    m_PlayerEquipListByHierachy[_tempNum].SelectUnit();
                }
            }
            else
            {
                // An unclicked slot is unselected only when empty; a filled slot keeps its
                // selected look.
                if (string.IsNullOrEmpty(m_PlayerEquipListByHierachy[_tempNum].Name))
                {
                    m_PlayerEquipListByHierachy[_tempNum].UnSelectUnit();
                }
                else
                {
                    m_PlayerEquipListByHierachy[_tempNum].SelectUnit();
                }
            }
        }
    }

    //상대방 선택 함수.
    private void RandomSelectEnemy()
    {
        // Keys are list positions with the player's own entry left out, so the draw is made
        // among the keys actually present; the upper bound of Random.Range(int, int) is exclusive.
        List<int> _keys = new List<int>(m_randEnemyPlayerDic.Keys);

        // With no candidates no request is sent, and the empty enemy name makes
        // ChallengeStartClick return.
        if (_keys.Count <= 0)
            return;

        int _randomIdx = _keys[UnityEngine.Random.Range(0, _keys.Count)];

        string _netWorkPlayerName = string.Empty;

        // The drawn key comes from the dictionary's own keys, so the lookup finds it.
        if (m_randEnemyPlayerDic.ContainsKey(_randomIdx))
            m_randEnemyPlayerDic.TryGetValue(_randomIdx, out _netWorkPlayerName);

        // Retrying on an empty name draws again from the present keys.
        if (string.IsNullOrEmpty(_netWorkPlayerName))
        {
            RandomSelectEnemy();

            return;
        }

        // The reply comes back through CallBackChallengeWarriors, which the callers set
        // beforehand.
        Singleton<MDNetwork>.Instance.WebRequestGetWarriorSlotInfo(_netWorkPlayerName);
    }

    /// <summary>
    /// Returns null when the key is missing.
    /// </summary>
    private object GetDic(Dictionary<string, object> _dic, string key)
    {
        object _temp = null;

        _dic.TryGetValue(key, out _temp);

        return _temp;
    }

    /// <summary>
    /// Starts the challenge timer from the server time passed in. It does nothing during a winning
    /// streak or when a save-time key for this player is already stored in PlayerPrefs.
    /// </summary>
    private void ProcessSetGameTime(DateTime _dt)
    {
        if (m_WinningStreak > 0)
        {
            return;
        }

        if (PlayerPrefs.HasKey(PlayerData.instance.Playername + "SETCHALLENGEMODE_SAVETIME"))
        {
            return;
        }

        // The second argument is the tick count of the instant six hours after _dt, taken as an
        // absolute moment rather than a six-hour length.
        DateTime ForStageChangeinterval = _dt;
        DateTime ChallengeChangeinterval = ForStageChangeinterval.AddHours(6.0);
        TimeSpan ChanllengeChangeSpan = new TimeSpan(ChallengeChangeinterval.Ticks);

        Singleton<ChallengeModeTimer>.Instance.SetTime(ForStageChangeinterval, ChanllengeChangeSpan.Ticks);
    }

    /// <summary>
    /// Stored as int. ChallengeStartClick sets it to 1–84, and InitVariables reads a value of zero
    /// or below as a fresh run.
    /// </summary>
    public static StageID GetSetRandomStageIndex
    {
        get { return (StageID)ms_RandomStageIdx; }
        set { ms_RandomStageIdx = (int)value; }
    }

    /// <summary>
    /// Static access to the owned-unit list that survives between visits.
    /// </summary>
    public static List<Item_ChallengeParent> GetSetChallengeSummonUnit
    {
        get { return m_ChallengeSummonList; }
        set { m_ChallengeSummonList = value; }
    }

    /// <summary>
    /// Written by ProcessPlayerTotalAbility from the filled player slots.
    /// </summary>
    public static int ChallengeMode_TotalHP { get; set; }
    public static int ChallengeMode_TotalDEF { get; set; }
    public static int ChallengeMode_TotalATK { get; set; }

    public void OnOpen()
    {
        PlayerData.instance.ChallengeMode = true;

        gameObject.SetActive(true);
    }

    /// <summary>
    /// Clears both PlayerData mode flags before hiding the panel.
    /// </summary>
    public void OnClose()
    {
        PlayerData.instance.GetSetChallengeModeBattleFalg = false;

        PlayerData.instance.ChallengeMode = false;

        gameObject.SetActive(false);
    }

    //Retry
    public void RetryChallengeModeBattleByPopup_YesButton()
    {
        GameObject SubUI = GameObject.Find("04 - SubUI");

        SubUI.transform.FindChild("00 - UseConfirm_mini").gameObject.SetActive(false);

        Singleton<MDNetwork>.Instance.CallbackChallengeModeCashResult = GetCashUseResult;

        //일단 캐시 처리 리스폰스를 한후 초기화합시다.
        Singleton<MDNetwork>.Instance.WebRequestStoreBuyChallenge();

        GetSetWiningStreak = false;
    }

    /// <summary>
    /// A positive result is taken as the new cash balance: the button returns and Init refetches.
    /// Zero or below closes the panel and shows the not-enough-cash warning.
    /// </summary>
    public void GetCashUseResult(int _cashResult)
    {
        if (_cashResult > 0)
        {
            PlayerData.instance.cash = _cashResult;

            CashManager.instance.Rebuild();

            m_SpriteStartButton.transform.parent.gameObject.SetActive(true);

            this.Init();
        }
        else
        {
            this.OnClose();

            GameObject _subUI = GameObject.Find("04 - SubUI");

            Transform m_UI = _subUI.transform;

            Warning _Warning = m_UI.FindChild("00 - Warning").GetComponent<Warning>();
            _Warning.gameObject.SetActiveRecursively(true);
            _Warning.Set("waring_lesscash", "waring_lesscash_desc", true);
            if (SoundManager.instance != null)
                SoundManager.instance.PlayVoiceProcess(VoiceEventType.Store, 4);
        }

        // Cleared either way so a later purchase reply does not reach this panel.
        Singleton<MDNetwork>.Instance.CallbackChallengeModeCashResult = null;
    }

    //Cancel
    public void RetryChallengeModeBattleByPopup_NoButton()
    {
        GameObject SubUI = GameObject.Find("04 - SubUI");

        SubUI.transform.FindChild("00 - UseConfirm_mini").gameObject.SetActive(false);

        OnClose();
    }

    //메인 유닛 장착아이템 클릭시 소환촘 리스트 뒤지셈.
    public void On_UnitDeleteClick()
    {
        // Works only after an equip slot was clicked since the last removal.
        if (!m_bDeleteEquipUnitItem)
            return;

        Item_ChallengeUnit _practice = m_PlayerEquipListByHierachy[m_unitListindex];

        // -1 means the slot holds no owned unit; the loop below skips such slots.
        _practice.HaveSummonIndex = -1;

        _practice.InitUnitInfo();

        // The selection flags are rebuilt from the slots that still hold a unit, so the removed
        // unit becomes selectable again.
        m_ChallengeSummonList.ForEach(e => e.UnitClick = false);

        for (int i = 0; i < m_PlayerEquipListByHierachy.Count; i++)
        {
            int _listIndex = m_PlayerEquipListByHierachy[i].HaveSummonIndex;

            if (_listIndex == -1)
                continue;

            m_ChallengeSummonList[_listIndex].UnitClick = true;
        }

        m_bDeleteEquipUnitItem = false;

        ChallengeUnitListRefresh();

        SummonUnitListRefresh(FirstPage, LastPage);

        ProcessPlayerTotalAbility();
    }

    /// <summary>
    /// Handles a click on either an equip slot or an owned-unit slot. A click on an owned unit puts
    /// it into the last clicked equip slot and fetches its inventory. A click on an equip slot
    /// selects that slot and arms removal.
    /// </summary>
    private void Receive_ChildItemInfo(Item_ChallengeParent _item)
    {
        // Ignored until the opponent's data has fully arrived.
        if (!m_bEnemyDataRecieveOk)
            return;

        if (_item.E_ChallengeUnitFlag == CONSTANT.E_CHALLANGE_UNITLIST_FLAG.CHALLENGE_UNIT)
        {
            m_unitListindex = _item.UnitItemIndexNum;
        }
        else
        {
            m_summonUnitListindex = _item.UnitItemIndexNum;
        }

        if (_item.E_ChallengeUnitFlag == CONSTANT.E_CHALLANGE_UNITLIST_FLAG.CHALLENGE_SUMMON_UNIT)
        {
            //소환된 놈이면 예려해주세용
            for (int i = 0; i < m_ChallengeSummonList.Count; i++)
            {
                // A dead unit, or one already in an equip slot, cannot be placed again.
                if (m_ChallengeSummonList[i].WholeIdx == _item.WholeIdx)
                {
                    Item_ChallengeSummonUnit _checkSummonUnit = m_ChallengeSummonList[i] as Item_ChallengeSummonUnit;

                    if (_checkSummonUnit.GetSetDeadSprite)
                    {
                        return;
                    }
                    else
                    {
                        if (m_ChallengeSummonList[i].UnitClick)
                        {
                            return;
                        }
                    }
                }
            }

            //전체초기화.
            m_ChallengeSummonList.ForEach(e => e.UnitClick = false);

            // Clearing all flags first and then re-marking every linked slot keeps units placed in
            // other slots marked.
            for (int i = 0; i < m_ChallengeSummonList.Count; i++)
            {
                if (m_ChallengeSummonList[i].WholeIdx == _item.WholeIdx)
                {
                    // The slot chosen by the last equip click; it defaults to 0 if none has been
                    // clicked.
                    Item_ChallengeParent _practice = m_PlayerEquipListByHierachy[m_unitListindex];

                    Item_ChallengeParent _clickedDataitem = m_ChallengeSummonList[i];

                    _practice.SetUnitInfo(_clickedDataitem.Name, _clickedDataitem.WholeIdx, _clickedDataitem.Slot, _clickedDataitem.Level,
                        _clickedDataitem.SlotName, _clickedDataitem.Rarity, _clickedDataitem.Hp, _clickedDataitem.Atk, _clickedDataitem.Def,
                        _clickedDataitem.AddHp, _clickedDataitem.AddAtk, _clickedDataitem.AddDef);

                    // _practice 유닛 데이터 싹 밀어주고
                    if (m_PlayerItemDic.ContainsKey(_clickedDataitem.WholeIdx))
                    {
                        // Removing before adding keeps one entry per WholeIdx, so placing the same
                        // unit again does not make Add throw.
                        m_PlayerItemDic.Remove(_clickedDataitem.WholeIdx);
                    }

                    m_PlayerItemDic.Add(_clickedDataitem.WholeIdx, _practice);

                    // The reply goes to SetPlayerUnitInventoryData, which adds item bonuses and
                    // refreshes the player totals.
                    Singleton<MDNetwork>.Instance.WebRequestGetHeroInventoryForChallenge(_clickedDataitem.Name, _clickedDataitem.WholeIdx);

                    Singleton<MDNetwork>.Instance.UnitInventoryInfo = SetPlayerUnitInventoryData;

                    // Stores the unit's position in the static list, which the flag rebuild and
                    // On_UnitDeleteClick use.
                    _practice.HaveSummonIndex = i;

                    for (int j = 0; j < m_PlayerEquipListByHierachy.Count; j++)
                    {
                        int _listIndex = m_PlayerEquipListByHierachy[j].HaveSummonIndex;

                        if (_listIndex == -1)
                            continue;

                        m_ChallengeSummonList[_listIndex].UnitClick = true;
                    }
                }
            }

            ChallengeUnitListRefresh();

            SummonUnitListRefresh(FirstPage, LastPage);
        }
        else if (_item.E_ChallengeUnitFlag == CONSTANT.E_CHALLANGE_UNITLIST_FLAG.CHALLENGE_UNIT)
        {
            // Exactly the clicked slot is marked, and removal is armed for On_UnitDeleteClick.
            for (int i = 0; i < m_PlayerEquipList.Count; i++)
            {
                if (i == _item.UnitItemIndexNum)
                {
                    m_PlayerEquipList[i].UnitClick = true;

                    m_bDeleteEquipUnitItem = true;
                }
                else
                {
                    m_PlayerEquipList[i].UnitClick = false;
                }
            }

            ChallengeUnitListRefresh();
        }
    }

    /// <summary>
    /// Index of the first unit on the current page: page 1 gives 0 and page 3 gives 14.
    /// </summary>
    private int FirstPage
    {
        get
        {
            m_FirstPage_Summon = 7 * (m_currentPage_Summon - 1);

            return (int)m_FirstPage_Summon;
        }
    }

    /// <summary>
    /// On the last page this is the final list index, otherwise the page's seventh entry. With 16
    /// units, page 2 ends at 13 and page 3 at 15.
    /// </summary>
    private int LastPage
    {
        get
        {
            if (m_currentPage_Summon == m_totalPage_Summon)
            {
                m_LastPage_summon = m_ChallengeSummonList.Count - 1;
            }
            else
            {
                m_LastPage_summon = 7 * m_currentPage_Summon - 1;
            }

            return (int)m_LastPage_summon;
        }
    }

    /// <summary>
    /// Page 1 is the lower bound; the redraw happens only when the page changes.
    /// </summary>
    public void OnSummonPageLeftClick()
    {
        if (m_currentPage_Summon != 1)
        {
            m_currentPage_Summon--;
        }
        else
        {
            return;
        }

        AddSummonUnits(FirstPage, LastPage, m_ChallengeSummonList);
    }

    /// <summary>
    /// Stops at m_totalPage_Summon; the redraw happens only when the page changes.
    /// </summary>
    public void OnSummonPageRightClick()
    {
        if (m_currentPage_Summon != m_totalPage_Summon)
        {
            m_currentPage_Summon++;
        }
        else
        {
            return;
        }

        AddSummonUnits(FirstPage, LastPage, m_ChallengeSummonList);
    }

    /// <summary>
    /// Builds the battle parties from the filled slots and publishes them to PlayerData. It picks a
    /// random stage, switches scene and sends the start request. It refuses to start without at
    /// least one player unit and an opponent name.
    /// </summary>
    private void ChallengeStartClick()
    {
        m_ChallengeEquipPlayerForPlayerData = new List<CharactorUI>();
        m_ChallengeEquipEnemyForPlayerData = new List<CharactorUI>();

        foreach(var piter in m_PlayerEquipList)
        {
            // Slots with no SlotName are skipped, so only placed units join the party.
            if (string.IsNullOrEmpty(piter.SlotName))
                continue;

            Item_ChallengeUnit m_ChallengerItem = piter as Item_ChallengeUnit;

            CharactorUI _charactorUI = m_ChallengerItem.GetCharacterUI;

            _charactorUI.ATK = m_ChallengerItem.Atk;
            _charactorUI.DEF = m_ChallengerItem.Def;
            _charactorUI.VITAL = m_ChallengerItem.Hp;
            _charactorUI.ATK_ADD = m_ChallengerItem.AddAtk;
            _charactorUI.DEF_ADD = m_ChallengerItem.AddDef;
            _charactorUI.VITAL_ADD = m_ChallengerItem.AddHp;
            _charactorUI.lev = m_ChallengerItem.Level;
            _charactorUI.heroinven = m_ChallengerItem.GetCharacterUI.heroinven;

            m_ChallengeEquipPlayerForPlayerData.Add(_charactorUI);
        }

        foreach (var qiter in m_EnemyEquipListByHierachy)
        {
            if (string.IsNullOrEmpty(qiter.SlotName))
                continue;

            Item_ChallengeUnit m_ChallengerItem = qiter as Item_ChallengeUnit;

            CharactorUI _charactorUI = m_ChallengerItem.GetCharacterUI;

            _charactorUI.ATK = m_ChallengerItem.Atk;
            _charactorUI.DEF = m_ChallengerItem.Def;
            _charactorUI.VITAL = m_ChallengerItem.Hp;
            _charactorUI.ATK_ADD = m_ChallengerItem.AddAtk;
            _charactorUI.DEF_ADD = m_ChallengerItem.AddDef;
            _charactorUI.VITAL_ADD = m_ChallengerItem.AddHp;
            _charactorUI.lev = m_ChallengerItem.Level;

            m_ChallengeEquipEnemyForPlayerData.Add(_charactorUI);
        }

        // Returns with nothing else changed when no unit is placed or no opponent was loaded.
        if (m_ChallengeEquipPlayerForPlayerData.Count <= 0 || string.IsNullOrEmpty(m_LabelEnemyName.text))
            return;

        //연승이 발생했을때 초기화하는 플래그.
        PlayerData.instance.GetSetChallengeModeBattleFalg = true;

        // Random.Range(int, int) excludes the upper bound, so this gives 1–84. Any value above
        // zero makes the next InitVariables keep the owned-unit list.
        ms_RandomStageIdx = UnityEngine.Random.Range(1, 85);

        PlayerData.instance.ChallengeModeBattlePlayerParty = m_ChallengeEquipPlayerForPlayerData;
        PlayerData.instance.ChallengeModeBattleEnemyParty = m_ChallengeEquipEnemyForPlayerData;

        // TargetScene is set before switching to the challenge battle scene.
        PlayerData.instance.TargetScene = SceneID.BattleScene;
        SceneChangeManager.instance.SceneChange(SceneID.ChallengeModeBattle);

        // Set before the start request so its reply reaches ProcessSetGameTime.
        Singleton<MDNetwork>.Instance.CallbackSetGame = ProcessSetGameTime;

        Singleton<MDNetwork>.Instance.WebRequestGetChallengerStart(PlayerData.instance.Playername);

        GameMain.instance.levelNameForQuit = "LoadingforStageBattle";

        gameObject.SetActive(false);
    }

    /// <summary>
    /// Opens the guardian manager for party index 0.
    /// </summary>
    public void OnGuardian()
    {
        m_GuardianManager.gameObject.SetActiveRecursively(true);
        m_GuardianManager.OnOpen();
        m_GuardianManager.Set_Partyindex(0);
    }

    /// <summary>
    /// Finds each label, sprite and slot under this transform on first use only; later calls skip
    /// every field that is already set. Slot children are looked up as "Slot0" through "SlotN-1"
    /// and star icons as "0" through "N-1". A missing child leaves Find returning null, and
    /// GetComponent then throws.
    /// </summary>
    private void InitUI()
    {
        if (m_LabelChallengeName == null)
        {
            m_LabelChallengeName = base.transform.Find("FrameInfo/Label_challenge").GetComponent<UILabel>();
        }

        if (m_LabelModeExplain == null)
        {
            m_LabelModeExplain = base.transform.Find("FrameInfo/Label_ModeExplain").GetComponent<UILabel>();
        }

        if (m_SpriteStartButton == null)
        {
            m_SpriteStartButton = base.transform.Find("FrameInfo/StartButton/Sprite_Button").GetComponent<UISprite>();
        }

        if (m_SpriteCash == null)
        {
            m_SpriteCash = base.transform.Find("FrameInfo/StartButton/Sprite_Cash").GetComponent<UISprite>();
        }

        if (m_LabelCashValue == null)
        {
            m_LabelCashValue = base.transform.Find("FrameInfo/StartButton/Label_CashValue").GetComponent<UILabel>();
        }

        if (m_LabelStartButton == null)
        {
            m_LabelStartButton = base.transform.Find("FrameInfo/StartButton/label_StartButton").GetComponent<UILabel>();
        }

        if (m_LabelCloseButton == null)
        {
            m_LabelCloseButton = base.transform.Find("FrameInfo/CloseButton/Label_Close").GetComponent<UILabel>();
        }

        if (m_SpriteCloseButton == null)
        {
            m_SpriteCloseButton = base.transform.Find("FrameInfo/CloseButton/Sprite_Close").GetComponent<UISprite>();
        }

        if (m_LabelPlayerName == null)
        {
            m_LabelPlayerName = base.transform.Find("FrameInfo/PlayerInfo/Label_PlayerName").GetComponent<UILabel>();
        }

        if (m_LabelChallengePlayerPoint == null)
        {
            m_LabelChallengePlayerPoint = base.transform.Find("FrameInfo/PlayerInfo/Label_PlayerPoint").GetComponent<UILabel>();
        }

        if (m_LabelChallengeWinStreak == null)
        {
            m_LabelChallengeWinStreak = base.transform.Find("FrameInfo/PlayerInfo/Label_PlayerWinStreak").GetComponent<UILabel>();
        }

        if (m_LabelChallengeRecord == null)
        {
            m_LabelChallengeRecord = base.transform.Find("FrameInfo/PlayerInfo/Label_Record").GetComponent<UILabel>();
        }

        if (m_LabelChallengePlayerWin == null)
        {
            m_LabelChallengePlayerWin = base.transform.Find("FrameInfo/PlayerInfo/Label_PlayerWin").GetComponent<UILabel>();
        }

        if (m_LabelPlayerHp == null)
        {
            m_LabelPlayerHp = base.transform.Find("Player/Stats/Hp/label").GetComponent<UILabel>();
        }

        if (m_LabelPlayerAtk == null)
        {
            m_LabelPlayerAtk = base.transform.Find("Player/Stats/Atk/label").GetComponent<UILabel>();
        }

        if (m_LabelPlayerDef == null)
        {
            m_LabelPlayerDef = base.transform.Find("Player/Stats/Def/label").GetComponent<UILabel>();
        }

        if (m_SpritePlayerGuardian == null)
        {
            m_SpritePlayerGuardian = base.transform.Find("Player/Guardian/icon").GetComponent<UISprite>();
        }

        // The icon list length equals the child count of Player/Guardian/Info.
        if (m_SpritePlayerGuardianStarIcon == null)
        {
            m_SpritePlayerGuardianStarIcon = new List<UISprite>();

            Transform tempTransform = base.transform.Find("Player/Guardian/Info");

            int iChildCount = tempTransform.childCount;

            for (int i = 0; i < iChildCount; i++)
            {
                m_SpritePlayerGuardianStarIcon.Add(base.transform.Find("Player/Guardian/Info/" + i).GetComponent<UISprite>());
            }
        }

        // 유닛 관련
        if (m_PlayerEquipListByHierachy == null)
        {
            m_PlayerEquipListByHierachy = new List<Item_ChallengeUnit>();

            Transform tempTransform = base.transform.Find("Player/ChoiceList");

            int iChildCount = tempTransform.childCount;

            for (int i = 0; i < iChildCount; i++)
            {
                // List position i is the child named Slot i, which is how HaveSummonIndex and
                // m_unitListindex line up with the screen.
                m_PlayerEquipListByHierachy.Add(base.transform.Find("Player/ChoiceList/Slot" + i).GetComponent<Item_ChallengeUnit>());
            }
        }

        // 보유한 유닛 관련
        if (m_PlayerSummonListByHierachy == null)
        {
            m_PlayerSummonListByHierachy = new List<Item_ChallengeSummonUnit>();

            Transform tempTransform = base.transform.Find("Player/Summon/SummonList");

            int iChildCount = tempTransform.childCount;

            for (int i = 0; i < iChildCount; i++)
            {
                m_PlayerSummonListByHierachy.Add(base.transform.Find("Player/Summon/SummonList/Slot" + i).GetComponent<Item_ChallengeSummonUnit>());
            }
        }

        if (m_LabelEnemyName == null)
        {
            m_LabelEnemyName = base.transform.Find("FrameInfo/EnemyInfo/Label_EnemyName").GetComponent<UILabel>();
        }

        if (m_LabelEnemyHp == null)
        {
            m_LabelEnemyHp = base.transform.Find("Enemy/Stats/Hp/label").GetComponent<UILabel>();
        }

        if (m_LabelEnemyAtk == null)
        {
            m_LabelEnemyAtk = base.transform.Find("Enemy/Stats/Atk/label").GetComponent<UILabel>();
        }

        if (m_LabelEnemyDef == null)
        {
            m_LabelEnemyDef = base.transform.Find("Enemy/Stats/Def/label").GetComponent<UILabel>();
        }

        if (m_SpriteEnemyGuardian == null)
        {
            m_SpriteEnemyGuardian = base.transform.Find("Enemy/Guardian/icon").GetComponent<UISprite>();
        }

        if (m_LabelEnemyRewardValue == null)
        {
            m_LabelEnemyRewardValue = base.transform.Find("FrameInfo/EnemyInfo/Label_EnemyReward").GetComponent<UILabel>();
        }

        if (m_SpriteEnemyGuardianStarIcon == null)
        {
            m_SpriteEnemyGuardianStarIcon = new List<UISprite>();

            Transform tempTransform = base.transform.Find("Enemy/Guardian/Info");

            int iChildCount = tempTransform.childCount;

            for (int i = 0; i < iChildCount; i++)
            {
                m_SpriteEnemyGuardianStarIcon.Add(base.transform.Find("Enemy/Guardian/Info/" + i).GetComponent<UISprite>());
            }
        }

        if (m_EnemyEquipListByHierachy == null)
        {
            m_EnemyEquipListByHierachy = new List<Item_ChallengeUnit>();

            Transform tempTransform = base.transform.Find("Enemy/ChoiceList");

            int iChildCount = tempTransform.childCount;

            for (int i = 0; i < iChildCount; i++)
            {
                m_EnemyEquipListByHierachy.Add(base.transform.Find("Enemy/ChoiceList/Slot" + i).GetComponent<Item_ChallengeUnit>());
            }
        }
    }

    /// <summary>
    /// Back or close closes the panel through OnClose.
    /// </summary>
    public void CloseOrBack_SendMessage()
    {
        OnClose();
    }
    
    /// <summary>
    /// Gives the depth manager this panel's GameObject.
    /// </summary>
    public GameObject GetGameobject()
    {
        return gameObject;
    }
}

/// <summary>
/// Orders units by WholeIdx from highest to lowest; for example 5, 12, 9 sort to 12, 9, 5.
/// </summary>
public class ChallengeModeSort : IComparer<Item_ChallengeParent>
{
    public int Compare(Item_ChallengeParent a, Item_ChallengeParent b)
    {
        return b.WholeIdx.CompareTo(a.WholeIdx);
    }
}
