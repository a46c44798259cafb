// Stand-in for Prime31's Google IAB plugin (GoogleIAB, GoogleIABManager, GooglePurchase, GoogleSkuInfo): there is no store, so every purchase fails unpaid; only a test's own call to GoogleIAB.TestApprovePurchases lets one succeed.
using System;
using System.Collections.Generic;

public class GooglePurchase
{
	public string productId;
	public string originalJson;
	public string signature;
}

public class GoogleSkuInfo
{
}

// The events are raised at once, inside the GoogleIAB call that causes them.
public static class GoogleIABManager
{
	public static event Action billingSupportedEvent;
	public static event Action<string> billingNotSupportedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;
	public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string, int> purchaseFailedEvent;
	public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static event Action<string> consumePurchaseFailedEvent;

	internal static void BillingSupported()
	{
		if (billingSupportedEvent != null) billingSupportedEvent();
	}

	internal static void QueryInventorySucceeded(List<GooglePurchase> purchases)
	{
		if (queryInventorySucceededEvent != null) queryInventorySucceededEvent(purchases, new List<GoogleSkuInfo>());
	}

	internal static void PurchaseSucceeded(GooglePurchase purchase)
	{
		if (purchaseCompleteAwaitingVerificationEvent != null) purchaseCompleteAwaitingVerificationEvent(purchase.originalJson, purchase.signature);
		if (purchaseSucceededEvent != null) purchaseSucceededEvent(purchase);
	}

	internal static void PurchaseFailed(string error, int response)
	{
		if (purchaseFailedEvent != null) purchaseFailedEvent(error, response);
	}

	internal static void ConsumeSucceeded(GooglePurchase purchase)
	{
		if (consumePurchaseSucceededEvent != null) consumePurchaseSucceededEvent(purchase);
	}

	internal static void ConsumeFailed(string error)
	{
		if (consumePurchaseFailedEvent != null) consumePurchaseFailedEvent(error);
	}
}

public static class GoogleIAB
{
	// The store's general error code (not 7, "already owned", which makes GoogleBilling query and buy again).
	public const int UnpaidResponse = 6;

	static bool testApproves;
	static readonly List<GooglePurchase> owned = new List<GooglePurchase>();

	// Test-only: true lets the following purchases succeed, false makes them fail unpaid again. Game code never calls it.
	public static void TestApprovePurchases(bool approve)
	{
		testApproves = approve;
	}

	public static void init(string publicKey)
	{
		GoogleIABManager.BillingSupported();
	}

	public static void setAutoVerifySignatures(bool shouldVerify)
	{
	}

	// Answers with the purchases that are owned and not yet consumed: none unless a test approved one.
	public static void queryInventory(string[] skus)
	{
		GoogleIABManager.QueryInventorySucceeded(owned.FindAll(p => Array.IndexOf(skus, p.productId) >= 0));
	}

	public static void purchaseProduct(string sku)
	{
		purchaseProduct(sku, string.Empty);
	}

	public static void purchaseProduct(string sku, string developerPayload)
	{
		if (!testApproves)
		{
			GoogleIABManager.PurchaseFailed("unpaid: no payment was made for " + sku, UnpaidResponse);
			return;
		}
		GooglePurchase purchase = new GooglePurchase();
		purchase.productId = sku;
		purchase.originalJson = MiniJSON.Json.Serialize(new Dictionary<string, object> { { "productId", sku }, { "developerPayload", developerPayload }, { "purchaseState", 0 } });
		purchase.signature = "test-approved";
		owned.Add(purchase);
		GoogleIABManager.PurchaseSucceeded(purchase);
	}

	public static void consumeProduct(string sku)
	{
		GooglePurchase purchase = owned.Find(p => p.productId == sku);
		if (purchase == null)
		{
			GoogleIABManager.ConsumeFailed("item not owned: " + sku);
			return;
		}
		owned.Remove(purchase);
		GoogleIABManager.ConsumeSucceeded(purchase);
	}

	public static void consumeProducts(string[] skus)
	{
		foreach (string sku in skus)
			consumeProduct(sku);
	}
}
