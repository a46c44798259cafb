/*
 * Handles Google Play in-app purchases of cash packs and replays stored receipts for server
 * verification. GoogleKitInit starts the billing plugin, hooks the event handlers once and reloads
 * saved receipts from PlayerPrefs. Plugin events then drive the purchase flow: an inventory query
 * either consumes owned items or starts the pending purchase, and purchase results notify
 * StoreManager and the network layer. Separately, while local-receipt mode is on, Update sends the
 * oldest saved receipt for verification one at a time. The verify callbacks then remove that
 * receipt, persist the list and end the mode once it is empty.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System;

public class GoogleBilling : MonoBehaviour {
	
	const string PLATFORM_SERVER_URL = "http://billing-server.example/app_103/appserver/appserver.php";
	public StoreItemID Eselect_productID;
	/// <summary>
	/// Pending receipts, kept in order. Index 0 is the next one Update sends for verification, and
	/// the list mirrors the PlayerPrefs entries written by Save_Recipt.
	/// </summary>
	public List<LocalRecipt> LocalRecipts = new List<LocalRecipt>();
	
	private string AppID = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
	
	/// <summary>
	/// Google product ID used by the purchase and consume calls. Update overwrites it with an item
	/// ID name when it replays a receipt.
	/// </summary>
	public string select_productID = string.Empty;
	public string select_price = string.Empty;
	public StoreManager storePage;
	
	private bool googlestoreKitCallbackSetDone = false;
	
	public void GoogleKitInit()
    {
		// Initialize the store plugin with our public key
		string publicKey = AppID;
		GoogleIAB.init( publicKey );

		// The flag stops a repeated init from subscribing each handler again, which would make
		// every event run its handler twice. It also stops a repeated init from reloading receipts
		// over the in-memory list.
		if(googlestoreKitCallbackSetDone == false)
		{
			// Listen for events
			GoogleIABManager.billingSupportedEvent             += GooglebillingSupportedEvent;
			GoogleIABManager.billingNotSupportedEvent          += GooglebillingNotSupportedEvent;
			GoogleIABManager.queryInventorySucceededEvent      += GooglequeryInventorySucceededEvent;
			GoogleIABManager.queryInventoryFailedEvent         += GooglequeryInventoryFailedEvent;
			GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += GooglepurchaseCompleteAwaitingVerificationEvent;
			GoogleIABManager.purchaseSucceededEvent            += GooglepurchaseSucceededEvent;
			GoogleIABManager.purchaseFailedEvent               += GooglepurchaseFailedEvent;
			GoogleIABManager.consumePurchaseSucceededEvent     += GoogleconsumePurchaseSucceededEvent;
			GoogleIABManager.consumePurchaseFailedEvent        += GoogleconsumePurchaseFailedEvent;
			
			Load_Recipt();
			
			googlestoreKitCallbackSetDone = true;
		}
	}
	
	private void GooglebillingSupportedEvent()
	{
		Debug.Log( "GooglebillingSupportedEvent" );
	}
	
	private void GooglebillingNotSupportedEvent( string error )
	{
		Debug.Log("GooglebillingNotSupportedEvent : "+error);
	}

	private void GooglequeryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		Debug.Log( string.Format( "GooglequeryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count ) );
		// All owned purchases are consumed first. Only an empty inventory starts buying
		// select_productID, so an inventory query leads into the purchase when nothing is held.
		if(purchases.Count > 0 )
		{
			List<string> productID_list = new List<string>();
			foreach(GooglePurchase purchase in purchases)
			{
				productID_list.Add(purchase.productId);
			}
			GoogleIAB.consumeProducts( productID_list.ToArray() );
		}else{
			GoogleIAB.purchaseProduct( select_productID );
		}

	}

	private void GooglequeryInventoryFailedEvent( string error )
	{
		Debug.Log( "GooglequeryInventoryFailedEvent: " + error );
	}
	
	private void GooglepurchaseCompleteAwaitingVerificationEvent( string purchaseData, string signature )
	{
		Debug.Log( "GooglepurchaseCompleteAwaitingVerificationEvent. purchaseData: " + purchaseData + ", signature: " + signature );
	}
	
	private void GooglepurchaseSucceededEvent( GooglePurchase purchase )
	{
		// Consumes the product so it can be bought again. It then stores the latest receipt under
		// keys prefixed with the player name, and each success overwrites the previous one.
		GoogleIAB.consumeProduct( select_productID );
		PlayerPrefs.SetString(PlayerData.instance.Playername + "localReciept_productID",purchase.productId);
		PlayerPrefs.SetString(PlayerData.instance.Playername + "localReciept_signature",purchase.signature);
		PlayerPrefs.SetString(PlayerData.instance.Playername + "localReciept_originalJson",purchase.originalJson);
		Debug.Log ("Access GooglepurchaseSucceededEvent!");

		// Turns the UTF-8 bytes of a string into Base64, e.g. "ab" becomes "YWI=". Only the
		// original JSON is encoded; the signature is sent as it is.
		Func<string, string> Base64Encode = delegate (string r) {
			byte[] plainTextBytesEncoding = System.Text.Encoding.UTF8.GetBytes(r);
			return System.Convert.ToBase64String(plainTextBytesEncoding); };
		
		StoreManager.instance.Purchase_Success();
		Singleton<MDNetwork>.Instance.WebRequestGooglePurchaseReciept(PlayerData.instance.Playername,StoreManager.instance.GoogleProductIdToStoreItemID(purchase.productId),purchase.signature,Base64Encode(purchase.originalJson),"google");
	}

	private void GooglepurchaseFailedEvent( string error, int _i )
	{
		Debug.Log( "GooglepurchaseFailedEvent: " + error );
		Debug.Log( "GooglepurchaseFailedEvent int code: " + _i.ToString());

		// Code 7 is the case this branch treats as already owned. Querying all six cash packs
		// hands the owned ones to the inventory-success handler, which consumes them.
		if(_i == 7)
		{
			List<String> alReadyOwned_productID_list = new List<string>() { StoreManager.instance.GoogleproductID(StoreItemID.CashPack_1, false), StoreManager.instance.GoogleproductID(StoreItemID.CashPack_2, false),
				StoreManager.instance.GoogleproductID(StoreItemID.CashPack_3, false), StoreManager.instance.GoogleproductID(StoreItemID.CashPack_4, false), StoreManager.instance.GoogleproductID(StoreItemID.CashPack_5, false), StoreManager.instance.GoogleproductID(StoreItemID.CashPack_6, false)};
			GoogleIAB.queryInventory(alReadyOwned_productID_list.ToArray());
		}
		
		GoogleIAB.consumeProduct( select_productID );
		
		Debug.Log("select productID="+select_productID);
		StoreManager.instance.Purchase_Fail(error);

		// Drops the last receipt in the list and persists the shorter list. With an empty list
		// nothing is removed.
		if(LocalRecipts.Count > 0)
		{
			LocalRecipts.RemoveAt(LocalRecipts.Count-1);
			Save_Recipt ();
		}
	}
	
	private void GoogleconsumePurchaseSucceededEvent( GooglePurchase purchase )
	{
	}
	
	private void GoogleconsumePurchaseFailedEvent( string error )
	{
		Debug.Log("GoogleconsumePurchaseFailedEvent: "+ error);
	}
	
	public void Save_Recipt()
	{
		// Writes the count and one indexed key set per receipt, with the item ID stored as its
		// enum integer. Keys left from a longer earlier list stay in PlayerPrefs, but Load_Recipt
		// reads only up to the stored count.
		PlayerPrefs.SetInt("LocalRecipts_Count",LocalRecipts.Count);
		for(int i=0;i<LocalRecipts.Count;i++)
		{
			PlayerPrefs.SetString("LocalRecipts_"+i.ToString()+"_orderId",LocalRecipts[i].orderId);
			PlayerPrefs.SetString("LocalRecipts_"+i.ToString()+"_productId",LocalRecipts[i].productId);
			PlayerPrefs.SetString("LocalRecipts_"+i.ToString()+"_price",LocalRecipts[i].price);
			
			PlayerPrefs.SetString("LocalRecipts_"+i.ToString()+"_originalJson",LocalRecipts[i].originalJson);
			PlayerPrefs.SetString("LocalRecipts_"+i.ToString()+"_signature",LocalRecipts[i].signature);
			PlayerPrefs.SetInt("LocalRecipts_"+i.ToString()+"_itmeID",(int)LocalRecipts[i].itmeID);
			string str = string.Format("save recipt = originaljson = {0}, price = {1}, signiture = {2}",
			                LocalRecipts[i].originalJson,LocalRecipts[i].price,LocalRecipts[i].signature);
			Debug.Log(str);
		}
	}
	
	public void Load_Recipt()
	{
		// Rebuilds the list from scratch. Missing keys fall back to empty strings and item value
		// 0, and a stored count of 0 leaves the list empty.
		int count = PlayerPrefs.GetInt("LocalRecipts_Count",0);
		LocalRecipts.Clear();
		for(int i=0;i<count;i++)
		{
			string orderId = PlayerPrefs.GetString("LocalRecipts_"+i.ToString()+"_orderId",string.Empty);
			string productId = PlayerPrefs.GetString("LocalRecipts_"+i.ToString()+"_productId",string.Empty);
			string price = PlayerPrefs.GetString("LocalRecipts_"+i.ToString()+"_price",string.Empty);
			
			string originalJson = PlayerPrefs.GetString("LocalRecipts_"+i.ToString()+"_originalJson",string.Empty);
			string signature = PlayerPrefs.GetString("LocalRecipts_"+i.ToString()+"_signature",string.Empty);
			StoreItemID itemID = (StoreItemID)PlayerPrefs.GetInt("LocalRecipts_"+i.ToString()+"_itmeID",0);
			LocalRecipt tmp = new LocalRecipt(orderId,productId,price,originalJson,signature,itemID);
			LocalRecipts.Add(tmp);
		}
	}
	
	/// <summary>
	/// NonSerialized keeps both flags out of Unity serialization, so they start false from their
	/// initializers.
	/// </summary>
	[NonSerialized]
	public bool localrecipt_mode = false;
	[NonSerialized]
	public bool request_localrecipt = false;
	public void Start_LocalreciptMode()
	{
		localrecipt_mode = true;
	}
	public void Done_LocalreciptMode()
	{
		localrecipt_mode = false;
	}

	public void Update()
	{
		// request_localrecipt works as an in-flight lock: only one receipt is sent per round trip,
		// and the verify callbacks clear it. Receipts are taken from the front, oldest first.
		if(localrecipt_mode == true && request_localrecipt == false && LocalRecipts.Count > 0)
		{
			request_localrecipt = true;
			LocalRecipt tmp_Localrecipt = LocalRecipts[0];
			
			Eselect_productID = tmp_Localrecipt.itmeID;
			// Here select_productID takes the enum name of the item ID rather than a Google
			// product ID.
			select_productID = tmp_Localrecipt.itmeID.ToString();
			select_price = tmp_Localrecipt.price;
			
			// The order ID goes in as marketAccount, while provider and market code are fixed
			// strings.
			WebRequestDoVerify_Google(PlayerData.instance.Playername,"NONE","PLAY",tmp_Localrecipt.orderId,
				tmp_Localrecipt.productId,
				tmp_Localrecipt.price,
				tmp_Localrecipt.originalJson,
				tmp_Localrecipt.signature);
		}
	}
	public void LocalRecipt_Return_Verify_Success()
	{
		// Only the six cash pack IDs count as a purchase, which relies on the enum declaring them
		// consecutively. For these IDs the lock stays set until Return_LocalCashBuy clears it. Any
		// other ID only releases the lock and leaves the receipt at the front.
		if(Eselect_productID >= StoreItemID.CashPack_1 && Eselect_productID <= StoreItemID.CashPack_6)
		{
			// Reports the getPrice value with currency KRW, e.g. CashPack_2 as 2970.
			FiveRocksUnity.FiveRocks.TrackPurchase(Eselect_productID.ToString(), "KRW", (double)getPrice(Eselect_productID), null);

			int _amount = getAmount(Eselect_productID);
		}else{
			request_localrecipt = false;
		}
	}

	/// <summary>
	/// Credits the amount, refreshes the cash display, then removes the front receipt that was just
	/// verified. It expects at least one receipt, because RemoveAt(0) throws on an empty list. The
	/// mode ends once the list is empty.
	/// </summary>
	public void Return_LocalCashBuy(int amount)
	{
		PlayerData.instance.cash += amount;
		CashManager.instance.Rebuild();
		LocalRecipts.RemoveAt(0);
		Save_Recipt();
		if(LocalRecipts.Count < 1)
			Done_LocalreciptMode();
		
		request_localrecipt = false;
	}
	/// <summary>
	/// Discards the front receipt the same way a successful buy does, without crediting anything.
	/// </summary>
	public void LocalRecipt_Return_Verify_Fail(string error)
	{
		Debug.Log(error);
		LocalRecipts.RemoveAt(0);
		Save_Recipt();
		if(LocalRecipts.Count < 1)
			Done_LocalreciptMode();
		
		request_localrecipt = false;
	}

	public int getAmount(StoreItemID _storeItemID)
	{

		// Cash granted per pack, e.g. CashPack_3 gives 120. Any other ID gives 0.
		switch (_storeItemID) {
			
		case StoreItemID.CashPack_1:
			{
				return 11;
			}
		case StoreItemID.CashPack_2:
			{
				return 35;
			}
		case StoreItemID.CashPack_3:
			{
				return 120;
			}
		case StoreItemID.CashPack_4:
			{
				return 245;
			}
		case StoreItemID.CashPack_5:
			{
				return 620;
			}
		case StoreItemID.CashPack_6:
			{
				return 1000;
			}
			
		default:
			break;
		}
		return 0;
	}
	
	public int getPrice(StoreItemID _storeItemID)
	{
		
		// Price per pack, reported with KRW, e.g. CashPack_6 is 79200. Any other ID gives 0.
		switch (_storeItemID) {
			
		case StoreItemID.CashPack_1:
		{
			return 1100;
		}
		case StoreItemID.CashPack_2:
		{
			return 2970;
		}
		case StoreItemID.CashPack_3:
		{
			return 9900;
		}
		case StoreItemID.CashPack_4:
		{
			return 19800;
		}
		case StoreItemID.CashPack_5:
		{
			return 49500;
		}
		case StoreItemID.CashPack_6:
		{
			return 79200;
		}
			
		default:
			break;
		}
		return 0;
	}
	
	
	
	#region MDNetwork
	public void WebRequestDoVerify_Google(string memberId ,string provider, string marketCode, string marketAccount, string productId, string price, string receipt, string signature)
	{
		Debug.Log ("[LocalBilling] Sending WebRequestDoVerify");
		string TARGET_URL = PLATFORM_SERVER_URL + "/payment/verify_purchase.pt";

		// Collects the verify fields into a dictionary keyed by the server's field names, with
		// gameId fixed.
		Dictionary<string, string> post = new Dictionary<string, string>();
		post.Add("gameId", "MINIDOM");
		post.Add("memberId", memberId);
		post.Add("provider", provider);
		post.Add("marketCode", marketCode);
		post.Add("marketAccount", marketAccount);
		post.Add("productId", productId);
		post.Add("price", price);
		post.Add("receipt", receipt);
		post.Add("signature", signature);
	}
	/// <summary>
	/// Posts the fields as a form and polls once per frame, counting frame time down from 5
	/// seconds. A finished request goes to the error or result handler. An unfinished one is left
	/// behind, and the coroutine starts itself again with the same fields, with no limit on
	/// retries.
	/// </summary>
	IEnumerator RequestWebCommand_DoVerify_Google(string targeturl, Dictionary<string, string> post) 
	{
		WWWForm form = new WWWForm();
		foreach (KeyValuePair<string, string> post_arg in post) 
		{
			form.AddField(post_arg.Key, post_arg.Value);
		}
		WWW www = new WWW(targeturl, form);
		
		float waitTime = 5.0f;
		while (www.isDone == false) {
				yield return 0;
				waitTime -= Time.deltaTime;
				
			if (waitTime <= 0) {
				break;
			}
		}
		
		if (www.isDone == true) {	// 웹리퀘스트가 완료된 상태
			if (www.error != null) {		
				ProcessWebRequestFailed(www.error);
			}else {		// 문제없이 정상 완료
				ProcessWebResult_DoVerify_Google(www.text);
			}		
		} else {
			Debug.Log( "****[LocalBilling] RESENDING WEBREQUEST : " + post + " ****" );
			StartCoroutine(RequestWebCommand_DoVerify_Google(targeturl, post));
		}yield return null;
	}

	void ProcessWebResult_DoVerify_Google(string textRaw)
	{
		if (string.IsNullOrEmpty(textRaw)) {
			return;
		}
		var dict = (Dictionary<string, object>)MiniJSON.Json.Deserialize(textRaw);
		
		// result 값은 확인해주실 필요 없습니다.
		bool status = JsonGetBool(dict, "status");
		// Only the status flag decides the outcome. True runs the success path. Anything else,
		// whether false, missing or not a bool, runs the fail path, whose message then reads
		// "False_RECEIPT(Google)".
		if (status == true) {
			LocalRecipt_Return_Verify_Success();
		}
		else {

			LocalRecipt_Return_Verify_Fail(status + "_RECEIPT(Google)");

		}
		Debug.Log("****[LocalBilling] ProcessWebResult_DoVerify_Google : " + textRaw + " ****" );
	}
		
	void ProcessWebRequestFailed(string textRaw)
	{
		Debug.Log("[LocalBilling] Error: " + textRaw);
	}

	
	int JsonGetInt(Dictionary<string, object> dict, string key) 
	{
		object val = null;
		// MiniJSON gives integers as long, which is narrowed to int without a range check. Numeric
		// strings are parsed, and anything else, or a missing key, gives 0.
		if (dict.TryGetValue(key, out val)) 
		{
			if (val is long) 
			{
				return (int) (long) val;
			}
			else if (val is string) 
			{
				int ret = 0;
				if (int.TryParse(val as string, out ret)) 
				{
					return ret;
				}
			}
		}
		return 0;
	}
	
	// json에서 bool 값을 가져옴
	bool JsonGetBool(Dictionary<string, object> dict, string key) 
	{
		object val = null;
		// Only a real boolean counts. A string such as "true", or a missing key, returns false.
		if (dict.TryGetValue(key, out val) && val is bool) 
		{
			return (bool)val;
		}
		return false;
	}
	#endregion
}
