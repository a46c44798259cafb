/*
 * Fills the purchase confirmation dialog for one product and hands the player's answer back to
 * Store. Store activates the dialog and then calls Set. YES runs Store.BuyItem, while NO and the
 * back action run CancelBuyItem, which hides the dialog.
 */
using UnityEngine;

public class StoreConfirm : MonoBehaviour, IpanelDepthManager
{
	public Store storePage;
	
	public UISprite			Buyicon;
	public UILabel			Buycharge;
	public UISprite			BuyPriceicon;
	public UILabel			Buypricelabel;
	
	public void Set(StoreItemID buyID, int buyCharge, Buytype buyType, int buyPrice) 
	{	
			// The icon is chosen by the same ID ranges Store.BuyItem uses, and the key icon gets a
			// narrower width. An ID outside every range keeps the previous sprite and scale.
			if((int)buyID >= 1 && (int)buyID <= 5)
			{
				Buyicon.spriteName = "gold";
				Buyicon.transform.localScale = new Vector3(1.675657f, Buyicon.transform.localScale.y, Buyicon.transform.localScale.z);									
			}
			else if((int)buyID >= 20 && (int)buyID <= 23)
			{
				Buyicon.spriteName = "key";
				Buyicon.transform.localScale = new Vector3(1.3f, Buyicon.transform.localScale.y, Buyicon.transform.localScale.z);		
			}
			else if((int)buyID >= 40 && (int)buyID <= 45)
			{
				Buyicon.spriteName = "gem";
				Buyicon.transform.localScale = new Vector3(1.675657f, Buyicon.transform.localScale.y, Buyicon.transform.localScale.z);		
			}
			
			Buycharge.text = "+ " + buyCharge.ToString();
			
			
			// The price icon is hidden for real money.
			if(buyType == Buytype.gameGold)
			{
				BuyPriceicon.alpha = 1f;
				BuyPriceicon.spriteName = "gold";
			}
			else if(buyType == Buytype.CashItem)
			{
				BuyPriceicon.alpha = 1f;
				BuyPriceicon.spriteName = "gem";
			}
			else
			{
				BuyPriceicon.alpha = 0f;
			}
			
			if(buyType == Buytype.RealMoney)
			{
				// For real money the localized KRW text is appended, so a price of 1200 shows
				// "1200" followed by that text.
				Buypricelabel.text = buyPrice.ToString() + Localization.instance.Get("KRW");
			}
			else
			{
				Buypricelabel.text = buyPrice.ToString();
			}
	}
	
	
	
	public void YES()
	{
			storePage.BuyItem();
	}
	
	public void NO()
	{
			storePage.CancelBuyItem();
	}
	
	public void CloseOrBack_SendMessage()
	{
		NO();
	}
	
	public GameObject GetGameobject()
	{
		return gameObject;
	}
}
