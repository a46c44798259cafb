/*
 * Panel for raising a character's power skill level by spending gold and one matching inventory
 * item. Character must be set before the panel is enabled, because OnEnable runs Initalize.
 * Initalize reads the hero item whose idx is 5, counts matching items, prices the next level and
 * shows or hides the upgrade controls. Confirm starts a one-second result display whose end
 * applies the upgrade and calls Initalize again to refresh the panel, and m_bUpgrading blocks
 * repeat presses in the meantime. Close clears all held state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PowerSkillUp : MonoBehaviour , IpanelDepthManager
{
    private CharactorUI m_kCharacter;
    /// <summary>
    /// The hero's power-skill item being upgraded; the upgrade changes its level and star in place.
    /// </summary>
    private ItemUI m_kItem = null;

    /// <summary>
    /// Player inventory entries that can be consumed for the next level; each upgrade removes one.
    /// </summary>
    private List<ItemUI> m_kItems;
    private int m_iPrice = 0;
    private bool m_bUpgrading = false;

	public GameObject m_kPSkillSlot;

    // -- Property -- //
    public CharactorUI Character { set { m_kCharacter = value; } }

    // -- Func -- //
    private void Awake()
    {
        m_kItems = new List<ItemUI>();
    }

    private void OnEnable()
    {
        m_bUpgrading = false;
        Initalize();
    }

    private void Initalize()
    {
        if (m_kCharacter == null) { return; }

        int iCategory = 5;

        // With no hero entry whose idx is 5, the panel keeps whatever it showed before.
        m_kItem = m_kCharacter.heroinven.item.Find(t => t.idx.Equals(iCategory));
        if (m_kItem == null) { return; }

        // Skill item IDs are offset by 2000 from PowerSkillID.
        PowerSkillID kSkillID = (PowerSkillID)((int)(m_kItem.itemID) - 2000);
        
        SceneInGame kScene = Singleton<SceneManager>.Instance.GetScene<SceneInGame>();
        PowerSkillInfo kData = kScene.GetPowerSkillInfo(kSkillID);

        if ( kData == null ) 
        {
            return;
        }

        // Init Ui - Icon
        UISprite icon = transform.Find("bg_icon").GetComponent<UISprite>();
        icon.spriteName = m_kItem.spritename;

        float fCurrentAmount = kData.m_kAmount[m_kItem.m_iLevel];

        // Init Ui - Name
        UILabel lbName = transform.Find("text_name").GetComponent<UILabel>();
        lbName.text = Localization.instance.Get(m_kItem.itemID.ToString());

        // Init - Ui - Count
        m_kItems.Clear();
        // Consumable items must have the same ID and a level of star times 10 plus 1; for example,
        // star value 2 requires level 21.
        int iLevel = ((int)(m_kItem.star) * 10) + 1;
        m_kItems = PlayerData.instance.Have_inventory.item.FindAll(t => t.itemID.Equals(m_kItem.itemID) && t.m_iLevel.Equals( iLevel ));
        
        UILabel lbCount = transform.Find("text_count").GetComponent<UILabel>();
        lbCount.text = string.Format(Localization.instance.Get("HavePowScroll"), m_kItems.Count.ToString());

        // Set Current Data
        string strDesc = Localization.instance.Get(kSkillID.ToString() + "_desc");

        Transform kPrev = transform.Find("LevePrev");

        UILabel lbCurrentLevel = kPrev.Find("text_current_level").GetComponent<UILabel>();
        lbCurrentLevel.text = m_kItem.m_iLevel.ToString();

        UILabel lbCurrentAttrib = kPrev.Find("text_current_attrib").GetComponent<UILabel>();
        lbCurrentAttrib.text = string.Format(strDesc, fCurrentAmount);
        
        // Set Next Data
        float fNextAmount = 0f;
        // Past the last table entry, the next amount stays 0, which hides the upgrade controls
        // below.
        if ((m_kItem.m_iLevel+1) < kData.m_kAmount.Count)
        {
            fNextAmount = kData.m_kAmount[m_kItem.m_iLevel+1];
        }

        // The price depends on the current level, not the next one.
        m_iPrice = kScene.GetPowerSkillCost((int)(m_kItem.m_iLevel));

        // check
        bool bVisible = true;
        // An upgrade is offered only when a next level exists, it has a price, the player can
        // afford it and holds at least one consumable.
        if (fNextAmount == 0 || m_iPrice == 0 || PlayerData.instance.gold < m_iPrice || m_kItems.Count < 1) 
        {
            bVisible = false;
        }

        Transform kNext = transform.Find("LeveNext");
        Transform kCost = transform.Find("Info");

        GameObject kButton = transform.Find("Upgrade").gameObject;
        GameObject kNotice = transform.Find("text_notice").gameObject;

        if (!bVisible)
        {
            kNext.gameObject.SetActive(bVisible);
            kCost.gameObject.SetActive(bVisible);
            kButton.SetActive(bVisible);

            if (m_kItem.m_iLevel > 10)
            {
                kNotice.SetActive(true);
            }
            else
            {
                kNotice.SetActive(false);
            }

            return;
        }

        lbCurrentLevel = kNext.Find("text_next_level").GetComponent<UILabel>();
        lbCurrentLevel.text = (m_kItem.m_iLevel+1).ToString();

        lbCurrentAttrib = kNext.Find("text_next_attrib").GetComponent<UILabel>();
        lbCurrentAttrib.text = string.Format(strDesc, fNextAmount);
        
        UILabel lbGold = kCost.Find("text_gold").GetComponent<UILabel>();
        lbGold.text = PlayerData.instance.gold.ToString();

        UILabel lbPrice = kCost.Find("text_price").GetComponent<UILabel>();
        lbPrice.text = m_iPrice.ToString();

        // Set Visible
        kNext.gameObject.SetActive(bVisible);
        kCost.gameObject.SetActive(bVisible);
        kButton.SetActive(bVisible);

        kNotice.SetActive(false);
    }

    // -- Button Event -- //
    public void Confirm()
    {
        // Rechecks gold and stock at press time, and m_bUpgrading rejects presses while the result
        // display runs.
        if (m_bUpgrading || PlayerData.instance.gold < m_iPrice || m_kItems.Count < 1)
        {
            return;
        }

        if (PlayerData.instance.tutorial_doneIdx [110] == 13) {

            if( PlayerData.instance.tutorialDB == null ) 
                PlayerData.instance.tutorialDB  =       GameObject.Find( "TutorialDB" ).GetComponent< TutorialDB >();
                
            TutorialManager.instance.currentTutorialData    =       PlayerData.instance.tutorialDB.GetTutorialData( TutorialType.Event_90, 13 );
            TutorialManager.instance.OnOk();
        }

        m_bUpgrading = true;
        StartCoroutine( StartResult() );
    }

    /// <summary>
    /// Shows the result for one second, then applies the upgrade. The flag is cleared only after
    /// the upgrade, so Initalize has refreshed the panel before another press is accepted.
    /// </summary>
    public IEnumerator StartResult()
    {
        Transform kResult = transform.Find("Result");
        UISprite kIcon = kResult.Find("icon").GetComponent<UISprite>();
        kIcon.spriteName = m_kItem.spritename;

        kResult.gameObject.SetActive(true);

        yield return new WaitForSeconds(1f);

        kResult.gameObject.SetActive(false);
        
        PowerSkillUpgrade_Return();
        m_bUpgrading = false;
	    yield break;
    }
    
    public void Close()
    {
        if (PlayerData.instance.tutorial_doneIdx [110] == 15) {

            if( PlayerData.instance.tutorialDB == null ) 
                PlayerData.instance.tutorialDB  =       GameObject.Find( "TutorialDB" ).GetComponent< TutorialDB >();
                
            TutorialManager.instance.currentTutorialData    =       PlayerData.instance.tutorialDB.GetTutorialData( TutorialType.Event_90, 15 );
            TutorialManager.instance.OnOk();
        }
        
        // Close
        m_kCharacter = null;
        m_kItem = null;
        m_kItems.Clear();
        m_iPrice = 0;
        gameObject.SetActive(false);
    }

    // -- Return -- //
    private void PowerSkillUpgrade_Return()
    {
        // Minus Gold
        PlayerData.instance.gold -= m_iPrice;

        if (GameMain.instance.bNetworkPlayerData)
        {
            PlayerData.instance.Save_Gold_NET(EGoldSource.GS_SUMMON_MINUS, m_iPrice);
        }
        else
        {
            PlayerData.instance.Gold_Save();
        }

        GoldManager.instance.Rebuild();

        // The item level and the character's skill level counter advance together.
        m_kItem.m_iLevel++;
        m_kCharacter.m_iPSkillLevel ++;

        // A star value below 2 is recomputed from level / 10 using integer division; for example,
        // level 19 gives 1 and level 20 gives 2. Once it reaches 2 or more, this step no longer
        // changes it.
        if ((int)m_kItem.star < 2)
        {
            m_kItem.star = (ItemStar)(m_kItem.m_iLevel / 10);
        }

        // Remove Ui and Table
        PlayerData.instance.Have_inventory.item.Remove(m_kItems[0]);
        
        UILabel level = m_kPSkillSlot.transform.Find("text_level").GetComponent<UILabel>();
        level.text = "Lv." + m_kItem.m_iLevel.ToString();

        // Recomputes the price, next amount and button visibility for the new level.
        Initalize();
    }

    
    public void CloseOrBack_SendMessage()
    {
        Close();
    }

    public GameObject GetGameobject()
    {
        return gameObject;
    }
}
