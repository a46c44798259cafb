/*
 * Displays one product in a store tab. Set only stores the data and Rebuild draws it. Parts are
 * hidden by alpha, except the sale marker, which is deactivated. A click hands the slot's data
 * back up to its page.
 */
using UnityEngine;

public class StoreProductSlot : MonoBehaviour
{
	public StoreProductPage storeProductPage;
	public StoreProductData storeProductData;
	
	public UISprite buy_icon;	
	public UILabel	charge_label;
	public UILabel	addcharge_label;
	public UISprite	buytype_icon;
	public UILabel	buyprice_label;
	
	public GameObject	saleObj;
	
	public void Set(StoreProductData _storeProductData)
	{
		storeProductData = _storeProductData;
	}
	
	
	
	/// <summary>
	/// A null product hides every part of the slot. Otherwise the item icon shows only for the
	/// known ID ranges, and the bonus shows only when above zero, so 20 displays as "(+ 20)". A
	/// real-money price gets the localized currency suffix, and other prices get a "- " prefix, for
	/// example "- 500".
	/// </summary>
	public void Rebuild()
	{
		if(storeProductData == null)
		{
			// No Item
			buy_icon.alpha 			= 0f;
			charge_label.alpha		= 0f;
			addcharge_label.alpha	= 0f;
			buytype_icon.alpha		= 0f;
			buyprice_label.alpha	= 0f;
			
			saleObj.SetActiveRecursively(false);
		}
		else
		{
			if((int)storeProductData.itemID >= 1 && (int)storeProductData.itemID <= 5)
			{
				buy_icon.alpha			= 1f;							
			}
			else if((int)storeProductData.itemID >= 20 && (int)storeProductData.itemID <= 23)
			{
				buy_icon.alpha			= 1f;
			}
			else if((int)storeProductData.itemID >= 40 && (int)storeProductData.itemID <= 45)
			{
				buy_icon.alpha			= 1f;
			}
			else
			{
				buy_icon.alpha			= 0f;
			}
			
			charge_label.alpha		= 1f;
			charge_label.text		= "+ " + storeProductData.charge.ToString();
			
			if(storeProductData.addcharge > 0)
			{
				addcharge_label.alpha	= 1f;
				addcharge_label.text	=  "(+ " + storeProductData.addcharge.ToString() + ")";
			}
			else
			{
				addcharge_label.alpha	= 0f;
			}
			
			if(storeProductData.buytype == Buytype.gameGold)
			{
				buytype_icon.alpha		= 1f;
				buytype_icon.spriteName	= "gold";
			}
			else if(storeProductData.buytype == Buytype.CashItem)
			{
				buytype_icon.alpha		= 1f;
				buytype_icon.spriteName	= "gem";
			}
			else
			{
				buytype_icon.alpha		= 0f;
			}
			
			if(storeProductData.buytype == Buytype.RealMoney)
			{
				buyprice_label.alpha	= 1f;
				buyprice_label.text		= storeProductData.price.ToString() + Localization.instance.Get("KRW");
			}
			else
			{
				buyprice_label.alpha	= 1f;
				buyprice_label.text		= "- " + storeProductData.price.ToString();
			}
			
			if(storeProductData.bsale)
			{
				saleObj.SetActiveRecursively(true);
			}
			else
			{
				saleObj.SetActiveRecursively(false);
			}
		}
	}
	
	public void OnClick()
	{	
		// The click forwards whatever product this slot currently holds.
		storeProductPage.Try_Buy(storeProductData);
	}
}
