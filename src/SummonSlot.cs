/*
 * A shop slot for one summon whose ID, currency and price are set in the inspector. Start picks
 * the icon with the same dragon-portrait rule as the confirm dialog, plus a gold or gem price
 * icon. Selecting the slot passes the ID, currency and price to TrySummon on whichever stage or
 * dungeon info page is active.
 */
using UnityEngine;

public class SummonSlot : MonoBehaviour {

	public DungeonInfo dungeonInfoPage;
	public StageInfo stageInfoPage;
	
	public UISprite Buyicon;
	public UISprite BuyPriceicon;
	
	public SummonID buyID;
	public Buytype _buyType;
	public int _buyPrice;
	
	// Use this for initialization
	public void Start () 
	{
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
		
		// A Buytype other than gold or cash leaves the price icon's sprite unchanged.
		if(_buyType == Buytype.gameGold)
		{
			
			BuyPriceicon.spriteName = "gold";
		}
		else if(_buyType == Buytype.CashItem)
		{
			BuyPriceicon.spriteName = "gem";
		}
	}
	
	public void OnSelect()
	{
		if(stageInfoPage.gameObject.active == true)
		{
			stageInfoPage.TrySummon(buyID,_buyType,_buyPrice);
		}
		
		if(dungeonInfoPage.gameObject.active == true)
		{
			dungeonInfoPage.TrySummon(buyID,_buyType,_buyPrice);
		}
	}
}
