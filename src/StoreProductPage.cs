/*
 * Holds the slots for one store tab. Set takes the product list built by Store's LoadPass methods,
 * assigns the products to slots in order and redraws them all. A slot click comes back through
 * Try_Buy to Store.TryBuy.
 */
using UnityEngine;
using System.Collections.Generic;

public class StoreProductPage : MonoBehaviour
{
	public Store storePage;
	public StoreProductData storeProductData;
	
	public List<StoreProductData> storeProductDatas = new List<StoreProductData>();
	public List<StoreProductSlot> storeProductSlots = new List<StoreProductSlot>();
	
	public void Set(List<StoreProductData> _storeProductDatas)
	{
		storeProductDatas = _storeProductDatas;
		
		//clear to non active
		foreach(StoreProductSlot slot in storeProductSlots)
		{
			slot.Set(null);
		}
		
		for(int i = 0; i < storeProductDatas.Count; i++)
		{
			if(storeProductSlots.Count > i)
			{
				storeProductSlots[i].Set(storeProductDatas[i]);
			}
		}
		
		Rebuild();
	}
	
	public void Rebuild()
	{
		foreach(StoreProductSlot slot in storeProductSlots)
		{
			slot.Rebuild();
		}
	}
	
	public void Try_Buy(StoreProductData _storeProductData)
	{	
		// This keeps the product last clicked before passing it on to Store.
		storeProductData = _storeProductData;
		storePage.TryBuy(storeProductData);
	}
}
