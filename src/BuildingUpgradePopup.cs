/*
 * Shows the upgrade popup for one stage's building. Init reads the stage, icon and building level
 * from a StageUI and resolves the label references through InitUI. ProcessBuildingInfo then fills
 * the current-level and next-level text from PlayerData's per-level lists. Stages whose StageID
 * value is a multiple of 12 get a stage-specific bonus line under the tax line, while other stages
 * show only the tax rate and are charged a halved cost. OnClick_Ok applies level, difficulty and
 * gold checks and then closes the popup and the stage selection icon; Onclick_Cancel closes it and
 * requests the harvest timer. The static m_stageUI and m_bBuildingUpgradePopupOpen expose the last
 * opened stage and whether an affordable upgrade was confirmed.
 */
using System;
using System.Text;
using UnityEngine;

/// <summary>
/// Implements IpanelDepthManager through CloseOrBack_SendMessage, which cancels the popup, and
/// GetGameobject.
/// </summary>
public class BuildingUpgradePopup : PopupBase, IpanelDepthManager
{
    UISprite m_spriteMainIcon;                  // 메인스프라이트 아이콘
    UILabel m_labelMainTitle;                   // 메인 라벨(스테이지명)
    UILabel m_labelLevel;               // 레벨 표시하는 라벨들
    UILabel m_labelNextLevel;
    UILabel m_labelInfoText;            // 문장 3줄 표시하는 라벨들
    UILabel m_labelInfoNextText;
    UILabel m_labelCost;
    UILabel m_YesButton;

    /// <summary>
    /// Static, so it holds the StageUI from the most recent Init across all instances, and
    /// m_StGSstageUI reads it back.
    /// </summary>
    static StageUI m_stageUI;

    // 내부 변수
    StageID m_stageIndex;                     // 스테이지정보 세팅
    int m_stageBuildingCurrentLevel;                // 건물 레벨 관련 세팅

    int m_normalBuildingUpgradeTaxCost;         // 일반건물 업그레이드 Tax 
    int m_normalBuildingUpgradeTaxRate;         // 일반건물 업그레이드 Tax % 
    int m_normalBuildingUpgradeTaxTime;         // 일반건물 업그레이드 TaxTime 
    /// <summary>
    /// This is the value shown in m_labelCost and compared against gold in OnClick_Ok. For normal
    /// buildings it is half the list value.
    /// </summary>
    int m_BuildingUpgradeCost;                  // 일반건물 업그레이드 비용

    int m_specialBuildingUpgradeTaxCost;        // 스페셜건물 업그레이드 키, 정수, 명예, 훈련도, 아이템, 침공율 향상관련 비용
    int m_specialBuildingUpgradeTaxRate;        // 스페셜건물 업그레이드 키, 정수, 명예, 훈련도, 아이템, 침공율 향상관련 비용 %
    int m_specialBuildingUpgradeTime;           // 스페셜건물 업그레이드 키, 정수, 명예, 훈련도, 아이템, 침공율 향상관련 시간
    int m_specialBuildingUpgradeValue;          // 스페셜건물 업그레이드 키, 정수, 명예, 훈련도, 아이템, 침공율 향상관련 수치

    /// <summary>
    /// Zero-based indices into PlayerData's per-level lists. Current is the level minus 2 and next
    /// is current plus 1, so a level 3 building reads index 1 for now and index 2 for the next
    /// level.
    /// </summary>
    int m_currentInfoByServerIndex;           // 서버에서 가져온 정보 보정차.
    int m_nextInfoByServerIndex;

    Confirm m_Confirm;

    public static StageUI m_StGSstageUI
    {
        get { return m_stageUI; }
    }

    /// <summary>
    /// Init and Onclick_Cancel reset this to false, and it is set true only when OnClick_Ok finds
    /// enough gold.
    /// </summary>
    public static bool m_bBuildingUpgradePopupOpen { get; set; }

    public void Init(StageUI _stageUI)
    {
        // ActiveTrue and InitUI run first so the label fields are resolved before anything below
        // writes to them.
        ActiveTrue();
        InitUI();
        m_stageUI = _stageUI;

        m_spriteMainIcon.spriteName = _stageUI.GS_SpriteName.spriteName;

        m_stageIndex = _stageUI.stage_idx;
        // The stage enum's name is used as the localization key for the title.
        m_labelMainTitle.text = Localization.instance.Get(m_stageIndex.ToString());

        // 스테이지 선택 창마다 가지고있는 건물레벨이 달라짐.
        // 건물 레벨과 속도 비용을 다르게해서 서버에서 가져옴.
        m_stageBuildingCurrentLevel = _stageUI.GS_BuildingLevel;

        m_bBuildingUpgradePopupOpen = false;

        // 일반건물 웹리퀘스트
        m_currentInfoByServerIndex = m_stageBuildingCurrentLevel - 2;
        m_nextInfoByServerIndex = m_currentInfoByServerIndex + 1;
        // ProcessBuildingInfo runs right after this call and reads whatever the PlayerData lists
        // hold at that moment.
        Singleton<MDNetwork>.Instance.WebRequestStageinfo((int)m_stageIndex, Difficulty.easy);

        ProcessBuildingInfo();
    }
    void ProcessBuildingInfo()
    {
        // A negative current index, which comes from level 1 or below, hides the current-level
        // info line.
        if (m_currentInfoByServerIndex < 0)
        {
            m_labelInfoText.gameObject.SetActive(false);
        }
        else
        {
            m_labelInfoText.gameObject.SetActive(true);
        }

        // 스테이지 별 건물 레벨 
        if (m_stageBuildingCurrentLevel >= 11)
        {
            SwitchActiveIconsForMaxLevel(false);
            m_labelLevel.text = "Lv" + m_stageBuildingCurrentLevel.ToString();
        }
        else
        {
            SwitchActiveIconsForMaxLevel(true);
            m_labelLevel.text = "Lv" + m_stageBuildingCurrentLevel.ToString();
            m_labelNextLevel.text = "Lv" + (m_stageBuildingCurrentLevel + 1).ToString();
        }

        // 스페셜 스테이지 각 스테이지    Key | Essence | Honor | 장비 재료 아이템 상자 :Train |  Item | invasionRate
        if (((int)m_stageIndex % 12) == 0)
        {
            StringBuilder currentSpecialBuildingInfo = new StringBuilder();
            StringBuilder nextSpecialBuildingInfo = new StringBuilder();

            // 현재 건물이 건설되어있을때
            if (m_currentInfoByServerIndex >= 0)
            {
                // The special branch also reads its tax rate from the normal tax list.
                m_specialBuildingUpgradeTaxRate = PlayerData.instance.m_GSnormalTaxRateList[m_currentInfoByServerIndex];

                // Train, invasion and star values get a trailing percent sign, key, essence and
                // honor are plain numbers, and items go through SwitchItemName.
                if (m_stageIndex == StageID.Act1_12)
                    currentSpecialBuildingInfo.AppendFormat("{0}{1}", Localization.instance.Get("UpGradeKey"), PlayerData.instance.m_GSbuildKeyList[m_currentInfoByServerIndex].ToString());
                else if (m_stageIndex == StageID.Act2_12)
                    currentSpecialBuildingInfo.AppendFormat("{0}{1}", Localization.instance.Get("UpGradeEssence"), PlayerData.instance.m_GSessenceList[m_currentInfoByServerIndex].ToString());
                else if (m_stageIndex == StageID.Act3_12)
                    currentSpecialBuildingInfo.AppendFormat("{0}{1}", Localization.instance.Get("UpGradeHonor"), PlayerData.instance.m_GShonorList[m_currentInfoByServerIndex].ToString());
                else if (m_stageIndex == StageID.Act4_12)
                    currentSpecialBuildingInfo.AppendFormat("{0}{1}%", Localization.instance.Get("UpGradeTrain"), PlayerData.instance.m_GStrainList[m_currentInfoByServerIndex].ToString());
                else if (m_stageIndex == StageID.Act5_12)
                    currentSpecialBuildingInfo.AppendFormat("{0}{1}", Localization.instance.Get("UpGradeItem"), SwitchItemName(PlayerData.instance.m_GSitemList[m_currentInfoByServerIndex].ToString()));
                else if (m_stageIndex == StageID.Act6_12)
                    currentSpecialBuildingInfo.AppendFormat("{0}{1}%", Localization.instance.Get("UpGradeInvasion"), PlayerData.instance.m_GSinvasionList[m_currentInfoByServerIndex].ToString());
                else if (m_stageIndex == StageID.Act7_12)
                    currentSpecialBuildingInfo.AppendFormat("{0}{1}%", Localization.instance.Get("UpGradeStar"), PlayerData.instance.m_GSstarList[m_currentInfoByServerIndex].ToString());

                // Inserting at position 0 puts the tax line first, so the label reads tax rate,
                // newline, then the bonus line.
                m_labelInfoText.text = currentSpecialBuildingInfo.ToString().Insert(0, Localization.instance.Get("UpGradeTax") + m_specialBuildingUpgradeTaxRate.ToString() + "%" + System.Environment.NewLine);              
            }
            else // 현재 건물이 건설되어있지 않을때
            {
                m_labelInfoText.text = string.Empty;
            }

            // 다음 건물 정보
            if (m_nextInfoByServerIndex < 10)
            {
                m_specialBuildingUpgradeTaxRate = PlayerData.instance.m_GSnormalTaxRateList[m_nextInfoByServerIndex];

                if (m_stageIndex == StageID.Act1_12)
                    nextSpecialBuildingInfo.AppendFormat("{0}{1}", Localization.instance.Get("UpGradeKey"), PlayerData.instance.m_GSbuildKeyList[m_nextInfoByServerIndex].ToString());
                else if (m_stageIndex == StageID.Act2_12)
                    nextSpecialBuildingInfo.AppendFormat("{0}{1}", Localization.instance.Get("UpGradeEssence"), PlayerData.instance.m_GSessenceList[m_nextInfoByServerIndex].ToString());
                else if (m_stageIndex == StageID.Act3_12)
                    nextSpecialBuildingInfo.AppendFormat("{0}{1}", Localization.instance.Get("UpGradeHonor"), PlayerData.instance.m_GShonorList[m_nextInfoByServerIndex].ToString());
                else if (m_stageIndex == StageID.Act4_12)
                    nextSpecialBuildingInfo.AppendFormat("{0}{1}%", Localization.instance.Get("UpGradeTrain"), PlayerData.instance.m_GStrainList[m_nextInfoByServerIndex].ToString());
                else if (m_stageIndex == StageID.Act5_12)
                    nextSpecialBuildingInfo.AppendFormat("{0}{1}", Localization.instance.Get("UpGradeItem"), SwitchItemName(PlayerData.instance.m_GSitemList[m_nextInfoByServerIndex].ToString()));
                else if (m_stageIndex == StageID.Act6_12)
                    nextSpecialBuildingInfo.AppendFormat("{0}{1}%", Localization.instance.Get("UpGradeInvasion"), PlayerData.instance.m_GSinvasionList[m_nextInfoByServerIndex].ToString());
                else if (m_stageIndex == StageID.Act7_12)
                    nextSpecialBuildingInfo.AppendFormat("{0}{1}%", Localization.instance.Get("UpGradeStar"), PlayerData.instance.m_GSstarList[m_nextInfoByServerIndex].ToString());

                // Special buildings are charged the full list cost, unlike the halved normal cost
                // further down.
                m_BuildingUpgradeCost = PlayerData.instance.m_GSnormalBuildCostList[m_nextInfoByServerIndex];

                m_labelInfoNextText.text = nextSpecialBuildingInfo.ToString().Insert(0, Localization.instance.Get("UpGradeTax") + m_specialBuildingUpgradeTaxRate.ToString() + "%" + System.Environment.NewLine);

                m_specialBuildingUpgradeTaxCost = PlayerData.instance.m_GSnormalBuildCostList[m_nextInfoByServerIndex];
                m_labelCost.text = m_BuildingUpgradeCost.ToString();
            }
            else // 업그레이드가 불가능한 경우엔 텍스트창을 비움.
            {
                m_labelInfoNextText.text = string.Empty;
                m_labelCost.text = string.Empty;
            }
        }
        else
        {
            // 현재 건물이 세팅되어있으면
            if (m_currentInfoByServerIndex >= 0)
            {
                // Normal buildings show only the tax rate for the current level.
                int rate = PlayerData.instance.m_GSnormalTaxRateList[m_currentInfoByServerIndex];

                m_labelInfoText.text = Localization.instance.Get("UpGradeTax") + rate.ToString() + "%";
            }
            else
            {
                m_labelInfoText.text = string.Empty;
            }

            if (m_nextInfoByServerIndex < 10)
            {
                m_normalBuildingUpgradeTaxRate = PlayerData.instance.m_GSnormalTaxRateList[m_nextInfoByServerIndex];
                m_normalBuildingUpgradeTaxCost = PlayerData.instance.m_GSnormalBuildCostList[m_nextInfoByServerIndex];
                m_normalBuildingUpgradeTaxTime = PlayerData.instance.m_GSnormalBuildTimeList[m_nextInfoByServerIndex];

                m_BuildingUpgradeCost = PlayerData.instance.m_GSnormalBuildCostList[m_nextInfoByServerIndex];

                // The cast truncates, so a list cost of 301 becomes (int)150.5 = 150.
                m_BuildingUpgradeCost = (int)(m_BuildingUpgradeCost * 0.5f);        // 이벤트 할인.

                m_labelInfoNextText.text = Localization.instance.Get("UpGradeTax") + m_normalBuildingUpgradeTaxRate.ToString() + "%";
                m_labelCost.text = m_BuildingUpgradeCost.ToString();
            }
            else // 업그레이드가 불가능한 경우엔 텍스트창을 비움.
            {
                m_labelInfoNextText.text = string.Empty;
                m_labelCost.text = string.Empty;
            }
        }
    }

    /// <summary>
    /// Splits a value such as gold3 into the box name gold and the count 3, reading only the final
    /// character as the count. It returns the localized box name followed by X and the count. A
    /// name outside the five cases gives an empty name, and a non-digit last character makes
    /// int.Parse throw.
    /// </summary>
    string SwitchItemName(string _s)
    {
        string convertedString  =  _s; 
        string reconvertedOnlyStringsInBox = convertedString.Substring(0, convertedString.Length - 1);
        int reconvertedOnlyIntsInBox = int.Parse(convertedString.Substring(convertedString.Length - 1, 1));

        string itemNameInBox = string.Empty;

        switch (reconvertedOnlyStringsInBox)
        {
            case "wood":
                itemNameInBox = Localization.instance.Get("WoodBox");
                break;
            case "stone":
                itemNameInBox = Localization.instance.Get("StoneBox");
                break;
            case "bronze":
                itemNameInBox = Localization.instance.Get("BronzeBox");
                break;
            case "silver":
                itemNameInBox = Localization.instance.Get("SilverBox");
                break;
            case "gold":
                itemNameInBox = Localization.instance.Get("GoldBox");
                break;
            default:
                break;
        }

        return string.Format("{0} X{1}", itemNameInBox, reconvertedOnlyIntsInBox.ToString());
    }


    /// <summary>
    /// True shows the next-level widgets and puts the detail label on the Yes button. False hides
    /// them and labels the button with the MAX text.
    /// </summary>
    void SwitchActiveIconsForMaxLevel(bool _bActive)
    {
        m_YesButton.text = _bActive ? Localization.instance.Get("UpgradeSkill_Label_DetailDesc") : Localization.instance.Get("UpGradeMAX");
        m_labelNextLevel.gameObject.SetActive(_bActive);
        m_labelInfoNextText.gameObject.SetActive(_bActive);
        m_labelCost.gameObject.SetActive(_bActive);
    }

    public override void OnClick_Ok()
    {
        GameObject TempPopupObj;

        // Nothing happens while the stage reports an upgrade already in progress.
        if (m_stageUI.GS_BuildingUpgrade)
        {
            return;
        }

        // 마스터 건물(최고등급)이면 진행이 불가능한 짓을 해야할 것
        if (m_stageBuildingCurrentLevel == 11)
        {
            return;
        }
        else if (m_stageBuildingCurrentLevel > 10)
        {
            return;
        }

        // Levels 5 to 7 need stageDifficulty above 0, and levels 8 to 10 need it above 1.
        // Otherwise a warning opens and the popup stays open.
        if (m_stageBuildingCurrentLevel >= 5 && m_stageBuildingCurrentLevel <= 7)
        {
            if (PlayerData.instance.stageDifficulty <= 0)
            {
                Warning waringPopup;

                TempPopupObj = CommonUtil.RecursiveFind(GameObject.Find("04 - SubUI").gameObject, "00 - Warning");
                waringPopup = TempPopupObj.GetComponent<Warning>();

                waringPopup.gameObject.SetActiveRecursively(true);
                waringPopup.Set(string.Empty, "UpgradeLevelCheckNormalMode", true);
                return;
            }
        }
        else if(m_stageBuildingCurrentLevel > 7)
        {
            if (PlayerData.instance.stageDifficulty <= 1)
            {
                Warning waringPopup;

                TempPopupObj = CommonUtil.RecursiveFind(GameObject.Find("04 - SubUI").gameObject, "00 - Warning");
                waringPopup = TempPopupObj.GetComponent<Warning>();

                waringPopup.gameObject.SetActiveRecursively(true);
                waringPopup.Set(string.Empty, "UpgradeLevelCheckHardMode", true);
                return;
            }            
        }

        // The flag is set and the gold save is issued only here. With too little gold a warning
        // opens instead, but the popup still closes below either way.
        if (PlayerData.instance.gold >= m_BuildingUpgradeCost)
        {
            m_bBuildingUpgradePopupOpen = true;
            SoundManager.instance.PlaySEAudioProcess(Resources.Load("Sounds/misc/upgrade_confirm") as AudioClip, false);
            PlayerData.instance.Save_Gold_NET(EGoldSource.GS_BUILDINGUP_MINUS, m_BuildingUpgradeCost);
        }
        else
        {
            Warning waringPopup;

            TempPopupObj = CommonUtil.RecursiveFind(GameObject.Find("04 - SubUI").gameObject, "00 - Warning");
            waringPopup = TempPopupObj.GetComponent<Warning>();

            waringPopup.gameObject.SetActiveRecursively(true);
            waringPopup.Set("waring_lessgold_title_stageinfo", "waring_lessgold_desc_stageinfo", true);
        }

        base.OnClick_Ok();
        ActiveFalse();

        // The stage selection icon is closed after the popup hides.
        m_stageUI.TweenSelectIconClose();
    }

    public override void Onclick_Cancel()
    {
        base.Onclick_Cancel();
        ActiveFalse();
        m_bBuildingUpgradePopupOpen = false;
        // Cancel also asks the server for the player's build harvest timer.
        Singleton<MDNetwork>.Instance.WebRequestGET_BuildHarvestTimer(PlayerData.instance.Playername);
    }

    /// <summary>
    /// Each reference is looked up only while it is null, so repeated Init calls reuse the cached
    /// components. The child paths under Title, Middle and YesButton must exist, or GetComponent is
    /// called on a null result and throws.
    /// </summary>
    public override void InitUI()
    {
        Transform TempParent = this.transform.FindChild("Title");
        Transform TempParent2 = this.transform.FindChild("Middle");

        if (m_spriteMainIcon == null)
        {
            m_spriteMainIcon = TempParent.FindChild("Sprite_mainIcon").GetComponent<UISprite>(); // 스프라이트 아이콘 변경해줄 애
        }
        if (m_labelMainTitle == null)
        {
            m_labelMainTitle = TempParent.FindChild("Label_name").GetComponent<UILabel>();
        }

        if (m_labelLevel == null)
        {
            m_labelLevel = TempParent2.FindChild("Label_Level").GetComponent<UILabel>();
        }
        if (m_labelInfoText == null)
        {
            m_labelInfoText = TempParent2.FindChild("Label_InfoText").GetComponent<UILabel>();
        }

        if (m_labelNextLevel == null)
        {
            m_labelNextLevel = TempParent2.transform.FindChild("Label_NextLevel").GetComponent<UILabel>();
        }
        if (m_labelInfoNextText == null)
        {
            m_labelInfoNextText = TempParent2.transform.FindChild("Label_InfoNextText").GetComponent<UILabel>();
        }

        if (m_labelCost == null)
        {
            m_labelCost = TempParent2.transform.FindChild("Label_Cost").GetComponent<UILabel>();
        }

        if (m_YesButton == null)
        {
            m_YesButton = this.transform.FindChild("YesButton").FindChild("label title").GetComponent<UILabel>();
        }
    }

    /// <summary>
    /// Back or close input is handled as a cancel.
    /// </summary>
    public void CloseOrBack_SendMessage()
    {
        Onclick_Cancel();
    }
    public GameObject GetGameobject() { return gameObject; }
}
