/*
 * A confirmation dialog for buying a summon before entering a stage or dungeon. Set fills in the
 * icon, the localized description and the price, and stores the currency type and price. YES
 * compares the player's gold or cash with the stored price. If there is enough, it copies the type
 * and price onto whichever stage or dungeon info page is active and calls that page's ApplySummon;
 * otherwise it opens the warning page. NO, also reached through the close/back handler, calls
 * CancelSummon on the active page.
 */
using UnityEngine;

public class SummonConfirm : MonoBehaviour ,IpanelDepthManager
{
	public Warning _warnningPage;

	public StageInfo stageInfoPage;
	public DungeonInfo dungeonInfoPage;

	public UISprite Buyicon;
	public UILabel Buydesc;
	public UISprite BuyPriceicon;
	public UILabel Buypricelabel;

	public Buytype buyType;
	public int buyPrice;
	public int enterencePrice;
	
	public void Set(SummonID buyID,Buytype _buyType,int _buyPrice)
	{
		// Each of the three dragon IDs has its own portrait sprite; every other ID uses "summon_"
		// plus the enum name, so Potion gives "summon_Potion".
		if(buyID == SummonID.Dragon_1)
		{
			Buyicon.spriteName = "portrait_summon_xuelong";
		}
		else if(buyID == SummonID.Dragon_2)
		{
			Buyicon.spriteName = "portrait_summon_druk";
		}
		else if(buyID == SummonID.Dragon_3)
		{
			Buyicon.spriteName = "portrait_summon_ignis";
		}
		else
		{
			Buyicon.spriteName = "summon_"+buyID.ToString();
		}

		// Thunder reads the "Indra_desc" key rather than one built from its enum name, which is
		// how every other ID gets its key.
		if(buyID == SummonID.Thunder)
		{
			Buydesc.text = Localization.instance.Get("Indra_desc");
		}
		else
		{
			Buydesc.text = Localization.instance.Get(buyID.ToString()+"_desc");
		}
		buyType = _buyType;
		buyPrice = _buyPrice;

		// Only gold and cash change the price icon; any other Buytype leaves its previous sprite
		// and alpha in place.
		if(_buyType == Buytype.gameGold)
		{
            BuyPriceicon.alpha = 1f;
            BuyPriceicon.spriteName = "gold";
		}
		else if(_buyType == Buytype.CashItem)
		{
            BuyPriceicon.alpha = 1f;
            BuyPriceicon.spriteName = "gem";
		}
		Buypricelabel.text = _buyPrice.ToString();
	}
	public void YES()
	{
		// Funds are only compared here; this method subtracts no gold or cash itself.
		if(buyType == Buytype.gameGold)
		{
			if(PlayerData.instance.gold >= buyPrice)
			{
				// The two pages are checked separately, so if both are active both receive the
				// summon.
				if(stageInfoPage.gameObject.active)
				{
					stageInfoPage.summonbuytype = buyType;
					stageInfoPage.summonbuyprice = buyPrice;
					
					stageInfoPage.ApplySummon();
				}
				
				if(dungeonInfoPage.gameObject.active)
				{
					dungeonInfoPage.summonbuytype = buyType;
					dungeonInfoPage.summonbuyprice = buyPrice;
					dungeonInfoPage.ApplySummon();
				}
			}
			else
			{
				_warnningPage.gameObject.SetActiveRecursively(true);
				_warnningPage.Set("waring_lessgold","waring_lessgold_desc",true);
			}
		}
		else if(buyType == Buytype.CashItem)
		{
			if(PlayerData.instance.cash >= buyPrice)
			{
				if(stageInfoPage.gameObject.active)
				{
					stageInfoPage.summonbuytype = buyType;
					stageInfoPage.summonbuyprice = buyPrice;
					stageInfoPage.ApplySummon();
				}
				
				if(dungeonInfoPage.gameObject.active)
				{
					dungeonInfoPage.summonbuytype = buyType;
					dungeonInfoPage.summonbuyprice = buyPrice;
					dungeonInfoPage.ApplySummon();
				}
			}
			else
			{
				_warnningPage.gameObject.SetActiveRecursively(true);
				_warnningPage.Set("waring_lesscash","waring_lesscash_desc",true);
			}
		}
	}
	
	public void NO()
	{
		if(stageInfoPage.gameObject.active)
		{
			stageInfoPage.CancelSummon();
		}
		
		if(dungeonInfoPage.gameObject.active)
		{
			dungeonInfoPage.CancelSummon();
		}
	}
	/// <summary>
	/// Closing or going back is handled as a cancel.
	/// </summary>
	public void CloseOrBack_SendMessage()
	{
		NO();
	}
	public GameObject GetGameobject()
    {
        return gameObject;
    }
}
