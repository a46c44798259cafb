/*
 * Runs the shop panel. Each tab handler shows one product page and hides the others, swaps the tab
 * sprites, sets the localized title and description, and asks the MDNetwork singleton for that
 * tab's product list. The replies come back through the delegates registered in Start; they fill
 * the page data, update the player's balances and hide the wait page. The receiveData flag lets
 * only one request run at a time: request methods clear it, every reply sets it again, and tab
 * switches, closing and coupon sends are ignored while it is false. A purchase goes TryBuy, then
 * the confirm page, then BuyItem, where the item ID range picks the gold, key or billing path.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;



public class Store : MonoBehaviour, IpanelDepthManager
{
	/// <summary>
	/// VerifyWaitPage is shown by verifyWait and hidden by both cash outcomes. WaitPage covers the
	/// panel while a product list, coupon check or billing call is pending.
	/// </summary>
	public GameObject VerifyWaitPage, WaitPage;
	public Warning _warnningPage;
	public StoreConfirm _confirmPage;
	
	/// <summary>
	/// There is one page per tab, and after any tab handler runs exactly one of them is active.
	/// </summary>
	public StoreProductPage goldbuymode, keybuymode, cashbuymode;
	public Store_Coupon couponmode;
	
	/// <summary>
	/// The selected tab shows its plain sprite and the other tabs show their "-2" variant.
	/// </summary>
	public UISprite goldtab, keytab, cashtab, coupontab;	


	
	public HonorStore m_HonorStore;
	
	public StoreItemDB _StoreItemDB;
	/// <summary>
	/// This holds the product last passed to TryBuy. BuyItem and CashbuySuccess read it, so TryBuy
	/// must run before them.
	/// </summary>
	public StoreProductData storeProductData;
	
	public AudioClip StoreClick_Sound;
	
	public UILabel Desc_message, Title_message;
	
	/// <summary>
	/// This table is built the first time the coupon tab opens. Its keys 0 to 8 are the index
	/// NewCouponSend uses both for m_CuponList and for the use request.
	/// </summary>
	Dictionary<int, string[]> m_couponDic;
	/// <summary>
	/// The flag is true when no store request is outstanding. It starts true so the first open or
	/// tab click is accepted.
	/// </summary>
	bool receiveData = true;
	
	// Use this for initialization
	public void Start ()
	{
		// These assignments replace whatever handlers MDNetwork held before. They must run before
		// any request is sent, or the replies would not reach this panel.
		Singleton<MDNetwork>.Instance.StoreGoldBuy_Return = StoreGoldBuyReturn;
		Singleton<MDNetwork>.Instance.StoreGoldBuy_ReturnNotEnough = StoreGoldBuy_ReturnNotEnough;		
		Singleton<MDNetwork>.Instance.StoreKeyBuy_Return = StoreKeyBuy_Return;
		Singleton<MDNetwork>.Instance.StoreKeyBuy_ReturnNotEnough = StoreKeyBuy_ReturnNotEnough;		
		
		Singleton<MDNetwork>.Instance.CouponCodeSend_LoadPass = CouponCodeSend_Result;
		
		Singleton<MDNetwork>.Instance.StoreGoldProduct_Load_Pass = StoreGoldProduct_LoadPass;
		Singleton<MDNetwork>.Instance.StoreKeyProduct_Load_Pass = StoreKeyProduct_LoadPass;
		Singleton<MDNetwork>.Instance.StoreCashProduct_Load_Pass = StoreCashProduct_LoadPass;
		
	}
	
	
	public void OnDestroy()
	{
		
	}
    
	
	/// <summary>
	/// This resets the panel to the gold-tab look with every product page hidden. It sends no
	/// request and leaves receiveData unchanged.
	/// </summary>
	public void OnOpen_Other()
	{
		PlayerData.instance.Storemode = true;
		VerifyWaitPage.SetActiveRecursively(false);
				
		goldbuymode.gameObject.SetActiveRecursively(false);	
		keybuymode.gameObject.SetActiveRecursively(false);
		cashbuymode.gameObject.SetActiveRecursively(false);
		couponmode.gameObject.SetActiveRecursively(false);
		
		
		goldtab.spriteName = "resorce-main-icon-gold";
		keytab.spriteName = "resorce-main-icon-key-2";
		cashtab.spriteName = "resorce-main-icon-gem-2";
		coupontab.spriteName = "resorce-main-icon-coupon-2";
		Desc_message.text = Localization.instance.Get("Store_Desc_1");
		Title_message.text = Localization.instance.Get("Store_Title_gold");
		
		if( SoundManager.instance != null) 
		{
			SoundManager.instance.PlayVoiceProcess(VoiceEventType.Store, 0, false);
		}
	}
	
	/// <summary>
	/// Unlike the tab handlers, this does not check receiveData. It also uses Store_Desc_1 and
	/// voice 0 rather than the gold-tab text and voice.
	/// </summary>
	public void OnOpen()
	{
		PlayerData.instance.Storemode = true;
		VerifyWaitPage.SetActiveRecursively(false);
		// WaitPage stays up until StoreGoldProduct_LoadPass hides it.
		WaitPage.SetActiveRecursively(true);
		
		goldbuymode.gameObject.SetActiveRecursively(true);	
		
		WebRequestStoreGoldProduct();		
		
		keybuymode.gameObject.SetActiveRecursively(false);
		cashbuymode.gameObject.SetActiveRecursively(false);
		couponmode.gameObject.SetActiveRecursively(false);
		
		
		goldtab.spriteName = "resorce-main-icon-gold";
		keytab.spriteName = "resorce-main-icon-key-2";
		cashtab.spriteName = "resorce-main-icon-gem-2";
		coupontab.spriteName = "resorce-main-icon-coupon-2";
		Desc_message.text = Localization.instance.Get("Store_Desc_1");
		Title_message.text = Localization.instance.Get("Store_Title_gold");
		
		if( SoundManager.instance != null) 
		{
			SoundManager.instance.PlayVoiceProcess(VoiceEventType.Store, 0, false);
		}
	}
	
	public void OnGoldTab()
	{								
		// Clicks are ignored while a request is pending, so two product-list requests never
		// overlap.
		if(receiveData)
		{
			WaitPage.SetActiveRecursively(true);
			
			if( SoundManager.instance != null) SoundManager.instance.PlaySEAudioProcess(StoreClick_Sound, false);			
				
			goldbuymode.gameObject.SetActiveRecursively(true);	
			WebRequestStoreGoldProduct();		
			keybuymode.gameObject.SetActiveRecursively(false);
			cashbuymode.gameObject.SetActiveRecursively(false);
			couponmode.gameObject.SetActiveRecursively(false);
			
			
			goldtab.spriteName = "resorce-main-icon-gold";
			keytab.spriteName = "resorce-main-icon-key-2";
			cashtab.spriteName = "resorce-main-icon-gem-2";
			coupontab.spriteName = "resorce-main-icon-coupon-2";
			Desc_message.text = Localization.instance.Get("Store_Desc_gold");
			Title_message.text = Localization.instance.Get("Store_Title_gold");
			
			if( SoundManager.instance != null) 
			{
				SoundManager.instance.PlayVoiceProcess(VoiceEventType.Store, 1, false);
			}	
		}
	}
	
	public void OnKeyTab()
	{		
		if(receiveData)
		{
			WaitPage.SetActiveRecursively(true);
					
			if( SoundManager.instance != null) SoundManager.instance.PlaySEAudioProcess(StoreClick_Sound, false);			
			
			goldbuymode.gameObject.SetActiveRecursively(false);
			keybuymode.gameObject.SetActiveRecursively(true);
			WebRequestStoreKeyProduct();
			cashbuymode.gameObject.SetActiveRecursively(false);
			couponmode.gameObject.SetActiveRecursively(false);
			
			goldtab.spriteName = "resorce-main-icon-gold-2";
			keytab.spriteName = "resorce-main-icon-key";
			cashtab.spriteName = "resorce-main-icon-gem-2";
			coupontab.spriteName = "resorce-main-icon-coupon-2";
			Desc_message.text = Localization.instance.Get("Store_Desc_key");
			Title_message.text = Localization.instance.Get("Store_Title_key");
			
			if( SoundManager.instance != null) 
			{
				SoundManager.instance.PlayVoiceProcess(VoiceEventType.Store, 2, false);
			}	
		}
	}
	
	public void OnCashTab()
	{		
		if(receiveData)
		{
			WaitPage.SetActiveRecursively(true);
			
			if( SoundManager.instance != null) SoundManager.instance.PlaySEAudioProcess(StoreClick_Sound, false);
			
			goldbuymode.gameObject.SetActiveRecursively(false);
			keybuymode.gameObject.SetActiveRecursively(false);
			cashbuymode.gameObject.SetActiveRecursively(true);
			WebRequestStoreCashProduct();
			couponmode.gameObject.SetActiveRecursively(false);
			
			goldtab.spriteName = "resorce-main-icon-gold-2";
			keytab.spriteName = "resorce-main-icon-key-2";
			cashtab.spriteName = "resorce-main-icon-gem";
			coupontab.spriteName = "resorce-main-icon-coupon-2";
			Desc_message.text = Localization.instance.Get("Store_Desc_cash");
			Title_message.text = Localization.instance.Get("Store_Title_cash");
			
			if( SoundManager.instance != null) 
			{
				SoundManager.instance.PlayVoiceProcess(VoiceEventType.Store, 3, false);
			}
		}
	}
	
	public void OnCouponTab()
	{		
		// The coupon tab sends no product request, so it neither shows WaitPage nor clears
		// receiveData. The new-coupon load request below is sent without that gate.
		if(receiveData)
		{		
			if( SoundManager.instance != null) SoundManager.instance.PlaySEAudioProcess(StoreClick_Sound, false);
			
			goldbuymode.gameObject.SetActiveRecursively(false);
			keybuymode.gameObject.SetActiveRecursively(false);
			cashbuymode.gameObject.SetActiveRecursively(false);
			couponmode.gameObject.SetActiveRecursively(true);
			couponmode.OnOpen();
			goldtab.spriteName = "resorce-main-icon-gold-2";
			keytab.spriteName = "resorce-main-icon-key-2";
			cashtab.spriteName = "resorce-main-icon-gem-2";
			coupontab.spriteName = "resorce-main-icon-coupon";
			Desc_message.text = Localization.instance.Get("Store_Desc_coupon");
			Title_message.text = Localization.instance.Get("Store_Title_coupon");
			
			Singleton<MDNetwork>.Instance.WebRequestNewCouponLoad(PlayerData.instance.Playername);
			// The table is filled only once. The order of the entries fixes the index each code
			// maps to in NewCouponSend.
			if(m_couponDic == null){
				m_couponDic = new Dictionary<int, string[]>();
				m_couponDic.Add(0, CONSTANT.UNITY_COUPON_PRE_ORDER);
				m_couponDic.Add(1, CONSTANT.UNITY_COUPON_TOP_TEN);
				m_couponDic.Add(2, CONSTANT.UNITY_COUPON_TMON_DAY1);
				m_couponDic.Add(3, CONSTANT.UNITY_COUPON_TMON_DAY2);
				m_couponDic.Add(4, CONSTANT.UNITY_COUPON_TMON_DAY3);
				m_couponDic.Add(5, CONSTANT.UNITY_COUPON_PROMOTION1);
				m_couponDic.Add(6, CONSTANT.UNITY_COUPON_PROMOTION2);
				m_couponDic.Add(7, CONSTANT.UNITY_COUPON_GAME_EVENT1);
				m_couponDic.Add(8, CONSTANT.UNITY_COUPON_GAME_EVENT2);
			}
		}
	}
	
	public void OnHonorShotTab()
	{	
		m_HonorStore.Init();
	}
	
	/// <summary>
	/// Gold and cash items are checked for affordability on the client, while real-money items
	/// always reach the confirm page. For example, with 300 gold a product priced 500 shows the
	/// less-gold warning. The confirm page shows charge plus addcharge, so 100 and 20 display as "+
	/// 120".
	/// </summary>
	public void TryBuy(StoreProductData _storeProductData)
	{
		if( SoundManager.instance != null) SoundManager.instance.PlaySEAudioProcess(StoreClick_Sound, false);
		
		storeProductData = _storeProductData;
		
		// Any buytype other than these three opens neither the confirm page nor a warning.
		if(storeProductData.buytype == Buytype.gameGold)
		{
			if(PlayerData.instance.gold >= storeProductData.price)
			{
				_confirmPage.gameObject.SetActiveRecursively(true);	
				_confirmPage.Set(storeProductData.itemID, storeProductData.charge + storeProductData.addcharge, storeProductData.buytype, storeProductData.price);
			}
			else
			{
				_warnningPage.gameObject.SetActiveRecursively(true);
				_warnningPage.Set("waring_lessgold", "waring_lessgold_desc", true);
			}
		}
		else if(storeProductData.buytype == Buytype.CashItem)
		{
			if(PlayerData.instance.cash >= storeProductData.price)
			{
				_confirmPage.gameObject.SetActiveRecursively(true);	
				_confirmPage.Set(storeProductData.itemID, storeProductData.charge + storeProductData.addcharge, storeProductData.buytype, storeProductData.price);
			}
			else
			{
				_warnningPage.gameObject.SetActiveRecursively(true);
				_warnningPage.Set("waring_lesscash", "waring_lesscash_desc", true);
				
				if( SoundManager.instance != null) 
				{
					SoundManager.instance.PlayVoiceProcess(VoiceEventType.Store, 4, false);
				}	
			}
		}
		else if(storeProductData.buytype == Buytype.RealMoney)
		{			
			_confirmPage.gameObject.SetActiveRecursively(true);	
			_confirmPage.Set(storeProductData.itemID, storeProductData.charge + storeProductData.addcharge, storeProductData.buytype, storeProductData.price);
		}
	}
	
	public void CancelBuyItem()
	{
		_confirmPage.gameObject.SetActiveRecursively(false);
	}	
	
	/// <summary>
	/// The purchase path is chosen by itemID range, not by buytype: 1 to 5 is gold, 20 to 23 is
	/// key, and 40 to 45 is billing. IDs outside these ranges do nothing beyond closing the confirm
	/// page.
	/// </summary>
	public void BuyItem()
	{
		_confirmPage.gameObject.SetActiveRecursively(false);
		
		// Buy Gold Case
		if((int)storeProductData.itemID >= 1 && (int)storeProductData.itemID <= 5)
		{
			// The gold and key paths keep receiveData false until their return or not-enough
			// callback runs.
			receiveData = false;
			Singleton<MDNetwork>.Instance.WebRequestStoreBuyGold( storeProductData.itemID );
		}
		// Buy Key Case
		else if((int)storeProductData.itemID >= 20 && (int)storeProductData.itemID <= 23)
		{
			receiveData = false;
			Singleton<MDNetwork>.Instance.WebRequestStoreBuyKey( storeProductData.itemID );
		}
		// Buy Cash Case
		else if((int)storeProductData.itemID >= 40 && (int)storeProductData.itemID <= 45)
		{
			// The billing path leaves receiveData untouched and relies on WaitPage until
			// CashbuySuccess or CashbuyFail.
			WaitPage.SetActiveRecursively(true);
			if(StoreManager.instance != null)
			{
				// This registers this panel with StoreManager if it has none, so the billing
				// results have a page to report back to.
				if(StoreManager.instance.storePage == null) StoreManager.instance.storePage = this;
				StoreManager.instance.Try_BillingPurchase(storeProductData.itemID, storeProductData.price.ToString(), storeProductData.bsale);
			}
			else
			{
				_warnningPage.Set("BuyItemFail", "cant_detect_StoreManager", false);
			}				
		}
	}
		
	/// <summary>
	/// Both wait pages are hidden. A purchase is tracked only for cash IDs 40 to 45, with the price
	/// reported in KRW.
	/// </summary>
	public void CashbuySuccess()
	{
		VerifyWaitPage.SetActiveRecursively(false);
		WaitPage.SetActiveRecursively(false);
		if((int)storeProductData.itemID >= 40 && (int)storeProductData.itemID <= 45)
		{
			FiveRocksUnity.FiveRocks.TrackPurchase(storeProductData.itemID.ToString(), "KRW", storeProductData.price, null);
		}
	}
	
	public void verifyWait()
	{
		VerifyWaitPage.SetActiveRecursively(true);
	}
	
	/// <summary>
	/// The error string given here becomes the description argument of the warning.
	/// </summary>
	public void CashbuyFail(string error)
	{		
		VerifyWaitPage.SetActiveRecursively(false);
		WaitPage.SetActiveRecursively(false);
		_warnningPage.gameObject.SetActiveRecursively(true);
		_warnningPage.Set("CashbuyFail", error, true);
	}
	
	/// <summary>
	/// Closing is refused while a request is pending, so the panel stays open until the reply
	/// restores the flag.
	/// </summary>
	public void OnClose()
	{	
		if(receiveData)
		{
			if( SoundManager.instance != null) SoundManager.instance.StopVoice();
			
			// Storemode is cleared here, mirroring how OnOpen sets it.
			PlayerData.instance.Storemode = false;
			
			gameObject.SetActiveRecursively(false);
		}
	}
	
	
	/// <summary>
	/// Each request method clears receiveData, and the matching LoadPass method sets it back.
	/// </summary>
	public void WebRequestStoreGoldProduct ()
	{
		receiveData = false;
		Singleton<MDNetwork>.Instance.WebRequestGoldProduct();
	}
	
	/// <summary>
	/// The six lists are parallel and are read by position. The count comes from _ProductIDs, so
	/// the other lists must be at least that long. An empty list leaves every slot on the page
	/// empty.
	/// </summary>
	public void StoreGoldProduct_LoadPass ( List<StoreItemID>	_ProductIDs, 	List<int> 		_ProductPrices, List<int> _ProductCharges, List<int> _ProductAddCharges, List<Buytype>	_ProductBuyTypes, List<bool> _ProductbSales)
	{
		receiveData = true;
		
		List<StoreProductData> storedata = new List<StoreProductData>();
		for(int i = 0; i < _ProductIDs.Count; i++)
		{
			StoreProductData	_storeitemsdata		= new StoreProductData( _ProductIDs[i],	_ProductPrices[i],	_ProductCharges[i], _ProductAddCharges[i], _ProductBuyTypes[i], _ProductbSales[i] );
			storedata.Add(_storeitemsdata);
		}			
		goldbuymode.	Set(storedata);
		
		WaitPage.SetActiveRecursively(false);
	}

	public void WebRequestStoreKeyProduct ()
	{
		receiveData = false;
		Singleton<MDNetwork>.Instance.WebRequestKeyProduct();
	}
	
	public void StoreKeyProduct_LoadPass ( List<StoreItemID>	_ProductIDs, 	List<int> 		_ProductPrices, List<int> _ProductCharges, List<int> _ProductAddCharges, List<Buytype>	_ProductBuyTypes, List<bool> _ProductbSales)
	{
		receiveData = true;
		
		List<StoreProductData> storedata = new List<StoreProductData>();
		for(int i = 0; i < _ProductIDs.Count; i++)
		{
			StoreProductData	_storeitemsdata		= new StoreProductData( _ProductIDs[i],	_ProductPrices[i],	_ProductCharges[i], _ProductAddCharges[i], _ProductBuyTypes[i], _ProductbSales[i] );
			storedata.Add(_storeitemsdata);
		}			
		keybuymode.	Set(storedata);
		
		WaitPage.SetActiveRecursively(false);
	}
	
	public void WebRequestStoreCashProduct ()
	{
		receiveData = false;
		Singleton<MDNetwork>.Instance.WebRequestCashProduct();
	}
	
	public void StoreCashProduct_LoadPass ( List<StoreItemID>	_ProductIDs, 	List<int> 		_ProductPrices, List<int> _ProductCharges, List<int> _ProductAddCharges, List<Buytype>	_ProductBuyTypes, List<bool> _ProductbSales)
	{	
		receiveData = true;
		
		List<StoreProductData> storedata = new List<StoreProductData>();
		for(int i = 0; i < _ProductIDs.Count; i++)
		{
			StoreProductData	_storeitemsdata		= new StoreProductData( _ProductIDs[i],	_ProductPrices[i],	_ProductCharges[i], _ProductAddCharges[i], _ProductBuyTypes[i], _ProductbSales[i] );
			storedata.Add(_storeitemsdata);
		}			
		cashbuymode.Set(storedata);
		
		WaitPage.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// The server's balances overwrite the local values, and then the gold and cash displays are
	/// rebuilt.
	/// </summary>
	public void StoreGoldBuyReturn(int newGoldAmount, int newCashAmount)
	{					
		receiveData = true;
		PlayerData.instance.gold = newGoldAmount;
		GoldManager.instance.Rebuild();
		PlayerData.instance.cash = newCashAmount;
		CashManager.instance.Rebuild();
	}
	
	/// <summary>
	/// This shows the less-cash warning text and plays store voice 4.
	/// </summary>
	public void StoreGoldBuy_ReturnNotEnough()
	{		
		receiveData = true;
		_warnningPage.gameObject.SetActiveRecursively(true);
		_warnningPage.Set("waring_lesscash", "waring_lesscash_desc", true);
		
		if( SoundManager.instance != null) 
		{
			SoundManager.instance.PlayVoiceProcess(VoiceEventType.Store, 4, false);
		}	
	}
	
	/// <summary>
	/// This sets the new key, gold and cash balances and flags KeyManager to rebuild with its
	/// animation. It then raises achievement counter 28 and saves it locally or over the network,
	/// depending on bNetworkPlayerData, before checking ManOfAction.
	/// </summary>
	public void StoreKeyBuy_Return(int newKeyAmount, int newGoldAmount, int newCashAmount)
	{				
		receiveData = true;
		PlayerData.instance.key = newKeyAmount;
		KeyManager.instance.bRebuild = true;
		KeyManager.instance.bRebuildAnim = true;
		PlayerData.instance.gold = newGoldAmount;
		GoldManager.instance.Rebuild();
		PlayerData.instance.cash = newCashAmount;
		CashManager.instance.Rebuild();
		
		PlayerData.instance.Achivement_value[28]++;
		if( GameMain.instance.bNetworkPlayerData == false ) {
			PlayerData.instance.Save_One_Achivement(AchivementID.ManOfAction);
		}
		else {
			PlayerData.instance.Save_Achvmnt_ManOfAction_NET();
		}
		PlayerData.instance.AchivementMan.Check_One_Achivement(AchivementID.ManOfAction);
	}
	
	public void StoreKeyBuy_ReturnNotEnough(Buytype buytype)
	{
		receiveData = true;
		_warnningPage.gameObject.SetActiveRecursively(true);
		
		// The warning text is chosen by buytype: CashItem shows the less-cash text, and anything
		// else shows the less-gold text.
		if(buytype == Buytype.CashItem)
			_warnningPage.Set("waring_lesscash", "waring_lesscash_desc", true);
		else
			_warnningPage.Set("waring_lessgold", "waring_lessgold_desc", true);
		
		if( SoundManager.instance != null) 
		{
			SoundManager.instance.PlayVoiceProcess(VoiceEventType.Store, 4, false);
		}	
	}
	
	#region <Coupon>
	/// <summary>
	/// Only codes that couponVoucherMan already knows are sent to the server, and they keep
	/// receiveData false until the reply. Unknown codes are answered at once through
	/// CouponCodeSend_Result, which restores the flag.
	/// </summary>
	public void WebRequest_CouponCodeSend(string Code)
	{
		if(receiveData)
		{
			receiveData = false;
			
			bool already = PlayerData.instance.couponVoucherMan.Get_Exist(Code);
			
			if(already)
			{
				Debug.Log("EXIST THIS CODE!!!");
				Singleton<MDNetwork>.Instance.WebRequestCouponVoucher(Code);
				WaitPage.SetActiveRecursively(true);
			}				
			else
			{
				Debug.Log("NOT EXIST THIS CODE!!!");
				CouponCodeSend_Result(CouponCode_Result.Fail_NotExistCode);
			}
		}				
	}
	
	/// <summary>
	/// The input is trimmed and its hyphens removed. Each stored code also has its hyphens removed
	/// and is compared with the uppercased input. For example, " ab-cd " becomes "abcd" and is
	/// compared as "ABCD". The first index that matches wins.
	/// </summary>
	public void NewCouponSend(string _code){
		string _tempCode = _code;
		
		_tempCode = _tempCode.Trim();
		_tempCode = Regex.Replace(_tempCode, @"[-]", string.Empty);
		bool isEquals = false;
		int idx = -1;
		// This loop reads keys 0 to Count-1, which relies on the consecutive keys built in
		// OnCouponTab.
		for(int i=0; i<m_couponDic.Count; i++){
			string[] tempCouponArr = m_couponDic[i];
			isEquals = Array.Exists(tempCouponArr, delegate(string _s){
					_s = Regex.Replace(_s, @"[-]", string.Empty);					
					return _s.Equals(_tempCode.ToUpper());
				});
			
			if(isEquals){
				idx = i;
				break;
			}
		}
		if(idx != -1){
			// m_CuponList holds one state per coupon index. An index past its end counts as a
			// nonexistent code, for example idx 5 when the list has 4 entries.
			if(idx+1 > PlayerData.instance.m_CuponList.Count){
				Desc_message.text = Localization.instance.Get("Store_Desc_coupon_Fail_NotExistCode");
				return;
			}
			
			int condition = PlayerData.instance.m_CuponList[idx];
			// A state of 1 means the coupon was already used. Any other value sends the use
			// request, and the success text is shown before the server replies.
			if(condition == 1)
				Desc_message.text = Localization.instance.Get("Store_Desc_coupon_Fail_AlreadyUseCode");
			else {
				Desc_message.text = Localization.instance.Get("Store_Desc_coupon_Success");
				Singleton<MDNetwork>.Instance.WebRequestNewCouponUse(PlayerData.instance.Playername, idx);
			}
		} else {				
			Desc_message.text = Localization.instance.Get("Store_Desc_coupon_Fail_NotExistCode");
		}
	}
	
	public void GetServerGiftNotExistCode(){
		Desc_message.text = Localization.instance.Get("Store_Desc_coupon_Fail_NotExistCode");
	}
	
	/// <summary>
	/// This restores the gate and hides the wait page. On success it also asks for the server
	/// gifts. Any result not listed here leaves the description unchanged.
	/// </summary>
	public void CouponCodeSend_Result(CouponCode_Result _result)
	{	
		receiveData = true;
		WaitPage.SetActiveRecursively(false);
				
		if(_result == CouponCode_Result.Success)
		{
			Singleton<MDNetwork>.Instance.WebRequestGetServerGifts();			
			Desc_message.text = Localization.instance.Get("Store_Desc_coupon_Success");
		}
		else if(_result == CouponCode_Result.Fail_CanUsePreOrderOnce)
		{
			Desc_message.text = Localization.instance.Get("Store_Desc_coupon_CanUsePreOrderOnce");
		}
		else if(_result == CouponCode_Result.Fail_AlreadyUseCode)
		{
			Desc_message.text = Localization.instance.Get("Store_Desc_coupon_Fail_AlreadyUseCode");
		}
		else if(_result == CouponCode_Result.Fail_NotExistCode)
		{
			Desc_message.text = Localization.instance.Get("Store_Desc_coupon_Fail_NotExistCode");
		}
	}
	#endregion
	
	
	/// <summary>
	/// The back or close route goes through OnClose, so it is blocked by the same receiveData gate.
	/// </summary>
	public void CloseOrBack_SendMessage()
	{
		OnClose();
	}
	
	public GameObject GetGameobject()
	{
		return gameObject;
	}
}
