/*
 * Runs in-app purchases through Google billing and passes the results to the Store page. Awake
 * keeps the first instance as a singleton that persists across scenes. Start attaches and
 * initialises a GoogleBilling component when billingSetting is Google. Try_BillingPurchase maps a
 * store item to a Google product ID, records a local receipt, and then starts the purchase. The
 * Purchase_* callbacks forward wait, failure and success to the Store, finding it under "04 -
 * SubUI" when storePage is not set.
 */
using UnityEngine;
using System.Collections.Generic;

public class StoreManager : MonoBehaviour
{
	private static StoreManager Instance = null;
	public static StoreManager instance
	{
		get { return Instance;}
	}
	
    [System.NonSerialized]
    public Store storePage;
    public BillingSetting billingSetting;
    [System.NonSerialized]
    public StoreItemID selectID;

	void Awake()
	{	
		// Later instances are neither registered nor destroyed, so instance keeps pointing at the
		// first one.
		if(Instance == null) 
		{ 
			Instance = this;
			DontDestroyOnLoad(gameObject);
		}	
	}
	
	void Start()
	{
        // Try_BillingPurchase fetches this component with GetComponent, so Start must have run
        // before any purchase.
        if (billingSetting == BillingSetting.Google)
        {
            GoogleBilling googlebill = gameObject.AddComponent<GoogleBilling>();
            googlebill.storePage = this;

            googlebill.GoogleKitInit();
            googlebill.Start_LocalreciptMode();
        }
	}

	private static Dictionary<string, int> gd;
	public void Try_BillingPurchase(StoreItemID _selectID , string price , bool _bsale)
    {
        selectID = _selectID;

        if (billingSetting == BillingSetting.Google)
        {
            GoogleBilling googlebill = gameObject.GetComponent<GoogleBilling>();
            googlebill.select_productID = GoogleproductID(_selectID, _bsale);
            googlebill.Eselect_productID = _selectID;
            googlebill.select_price = price;
			
			// The local receipt is added and saved before purchaseProduct is called, so it is
			// recorded whatever the purchase turns out to be.
			googlebill.Done_LocalreciptMode();
			LocalRecipt _pact = new LocalRecipt("Local", 
			                                    googlebill.select_productID, 
			                                    googlebill.select_price.ToString(), 
			                                    "Local", 
			                                    "Local", 
			                                    googlebill.Eselect_productID );
			googlebill.LocalRecipts.Add(_pact);
    		googlebill.Save_Recipt();

            GoogleIAB.setAutoVerifySignatures(true);
            GoogleIAB.purchaseProduct(googlebill.select_productID, "payload that gets stored and returned");

            Debug.Log("google select_productID : " + googlebill.select_productID);
		}
    }	
	
	/// <summary>
	/// The inverse of GoogleproductID; the two must be changed together. Any ID not listed gives
	/// StoreItemID.None.
	/// </summary>
	public StoreItemID GoogleProductIdToStoreItemID(string _id)
    {
        switch (_id)
        {
            case "minidom_ruby_0031_p03000_nor":		return StoreItemID.CashPack_1;
            case "minidom_ruby_0055_p05000_nor":		return StoreItemID.CashPack_2;
            case "minidom_ruby_0115_p010000_nor":		return StoreItemID.CashPack_3;
            case "minidom_ruby_0355_p30000_nor":		return StoreItemID.CashPack_4;
            case "minidom_ruby_0620_p50000_nor":		return StoreItemID.CashPack_5;
            case "minidom_ruby_1160_p90000_nor":		return StoreItemID.CashPack_6;
            default:									return StoreItemID.None;
        }
    }
    /// <summary>
    /// Both branches map each CashPack to the same product ID, and any other item gives an empty
    /// string.
    /// </summary>
    public string GoogleproductID(StoreItemID _selectID, bool _bsale)
    {
        if (_bsale)
        {
            switch (_selectID)
            {
                case StoreItemID.CashPack_1:			return "minidom_ruby_0031_p03000_nor";
                case StoreItemID.CashPack_2:			return "minidom_ruby_0055_p05000_nor";
                case StoreItemID.CashPack_3:			return "minidom_ruby_0115_p010000_nor";
                case StoreItemID.CashPack_4:			return "minidom_ruby_0355_p30000_nor";
                case StoreItemID.CashPack_5:			return "minidom_ruby_0620_p50000_nor";
                case StoreItemID.CashPack_6:			return "minidom_ruby_1160_p90000_nor";
                default:								return string.Empty;
            }
        }
        else
        {
            switch (_selectID)
            {
                case StoreItemID.CashPack_1:			return "minidom_ruby_0031_p03000_nor";
                case StoreItemID.CashPack_2:			return "minidom_ruby_0055_p05000_nor";
                case StoreItemID.CashPack_3:			return "minidom_ruby_0115_p010000_nor";
                case StoreItemID.CashPack_4:			return "minidom_ruby_0355_p30000_nor";
                case StoreItemID.CashPack_5:			return "minidom_ruby_0620_p50000_nor";
                case StoreItemID.CashPack_6:			return "minidom_ruby_1160_p90000_nor";
                default:								return string.Empty;
            }
        }
    }

    /// <summary>
    /// Unlike the two methods below, this one does not look up storePage, so storePage must already
    /// be set.
    /// </summary>
    public void Purchase_Wait()
    {
        storePage.verifyWait();
    }

    public void Purchase_Fail(string error)
    {
        // The lookup finds "04 - SubUI" by name, takes its child Store named "29 - Store", and
        // caches it in storePage for later calls.
        if (storePage == null)
        {
            if (PlayerData.instance.SubUI == null)
            {
                PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
            }

            storePage = Utilities.FindComponent<Store>(PlayerData.instance.SubUI.transform, "29 - Store");
        }

        storePage.CashbuyFail(error);
    }
    public void Purchase_Success()
    {
        if (storePage == null)
        {
            if (PlayerData.instance.SubUI == null)
            {
                PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
            }

            storePage = Utilities.FindComponent<Store>(PlayerData.instance.SubUI.transform, "29 - Store");
        }

        storePage.CashbuySuccess();
    }
}
