// Stand-in for the Google Play in-app billing plug-in: billing is reported supported, an inventory query reports
// no purchases (and a GoogleSkuInfo with only the id for each asked product), and every purchase the game asks
// for fails unpaid. Only a test may complete a purchase, through GoogleIABManager.StandInCompletePurchase; such a
// purchase is owned until the game consumes it. Every answer is raised at once.
using System;
using System.Collections.Generic;

public static class GoogleIAB
{
	public static void init(string publicKey)
	{
		GoogleIABManager.BillingSupported();
	}

	public static void enableLogging(bool shouldEnable)
	{
	}

	public static void queryInventory(string[] skus)
	{
		List<GoogleSkuInfo> infos = new List<GoogleSkuInfo>();
		foreach (string sku in skus) infos.Add(new GoogleSkuInfo { productId = sku });
		GoogleIABManager.InventoryQueried(infos);
	}

	public static void purchaseProduct(string sku)
	{
		GoogleIABManager.PurchaseFailed("Purchase of " + sku + " not paid: there is no payment here");
	}

	public static void consumeProduct(string sku)
	{
		GoogleIABManager.Consume(sku);
	}

	public static void consumeProducts(string[] skus)
	{
		foreach (string sku in skus) consumeProduct(sku);
	}
}

public static class GoogleIABManager
{
	#pragma warning disable CS0414 // some answers are never given here
	public static event Action billingSupportedEvent;
	public static event Action<string> billingNotSupportedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;
	public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string> purchaseFailedEvent;
	public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static event Action<string> consumePurchaseFailedEvent;
	#pragma warning restore CS0414

	static readonly List<GooglePurchase> owned = new List<GooglePurchase>();

	// Stand-in only, for tests (the game never calls it): completes a purchase as if the player had paid, raising
	// purchaseSucceededEvent with the given purchase. A Purchased one is owned until the game consumes it.
	public static void StandInCompletePurchase(GooglePurchase purchase)
	{
		if (purchase.purchaseState == GooglePurchase.GooglePurchaseState.Purchased) owned.Add(purchase);
		if (purchaseSucceededEvent != null) purchaseSucceededEvent(purchase);
	}

	internal static void BillingSupported()
	{
		if (billingSupportedEvent != null) billingSupportedEvent();
	}

	internal static void InventoryQueried(List<GoogleSkuInfo> skus)
	{
		if (queryInventorySucceededEvent != null) queryInventorySucceededEvent(new List<GooglePurchase>(), skus);
	}

	internal static void PurchaseFailed(string error)
	{
		if (purchaseFailedEvent != null) purchaseFailedEvent(error);
	}

	internal static void Consume(string sku)
	{
		GooglePurchase purchase = owned.Find(p => p.productId == sku);
		if (purchase == null)
		{
			if (consumePurchaseFailedEvent != null) consumePurchaseFailedEvent("Item " + sku + " is not owned");
			return;
		}
		owned.Remove(purchase);
		if (consumePurchaseSucceededEvent != null) consumePurchaseSucceededEvent(purchase);
	}

	internal static void Reset()
	{
		owned.Clear();
		billingSupportedEvent = null; billingNotSupportedEvent = null;
		queryInventorySucceededEvent = null; queryInventoryFailedEvent = null;
		purchaseCompleteAwaitingVerificationEvent = null; purchaseSucceededEvent = null; purchaseFailedEvent = null;
		consumePurchaseSucceededEvent = null; consumePurchaseFailedEvent = null;
	}
}

public class GooglePurchase
{
	public enum GooglePurchaseState
	{
		Purchased,
		Cancelled,
		Refunded,
	}

	public string productId;
	public GooglePurchaseState purchaseState;

	public override string ToString()
	{
		return "<GooglePurchase> productId: " + productId + ", purchaseState: " + purchaseState;
	}
}

public class GoogleSkuInfo
{
	public string productId;
}
