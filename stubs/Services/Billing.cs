// Stand-in for the Google Play billing plug-in (GoogleIAB, GoogleIABManager, GooglePurchase, GoogleSkuInfo):
// nothing is ever paid for, so every purchase fails unless a test sets GoogleIAB.paidForTests.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GooglePurchase
{
    public string productId;
}

public class GoogleSkuInfo
{
    public string productId;
    public string price;
}

/// <summary>The events the store answers through; only GoogleIAB raises them.</summary>
public static class GoogleIABManager
{
    public static event Action billingSupportedEvent;
    public static event Action<string> billingNotSupportedEvent;
    public static event Action<GooglePurchase> purchaseSucceededEvent;
    public static event Action<string, int> purchaseFailedEvent;
    public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
    public static event Action<string> queryInventoryFailedEvent;
    public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
    public static event Action<string> consumePurchaseFailedEvent;

    internal static void RaiseBillingSupported() { billingSupportedEvent?.Invoke(); }
    internal static void RaisePurchaseSucceeded(GooglePurchase p) { purchaseSucceededEvent?.Invoke(p); }
    internal static void RaisePurchaseFailed(string error, int response) { purchaseFailedEvent?.Invoke(error, response); }
    internal static void RaiseQueryInventorySucceeded(List<GooglePurchase> owned, List<GoogleSkuInfo> skus) { queryInventorySucceededEvent?.Invoke(owned, skus); }
    internal static void RaiseConsumeSucceeded(GooglePurchase p) { consumePurchaseSucceededEvent?.Invoke(p); }
    internal static void RaiseConsumeFailed(string error) { consumePurchaseFailedEvent?.Invoke(error); }
}

/// <summary>The store: it answers at once, through the GoogleIABManager events.</summary>
public static class GoogleIAB
{
    /// <summary>Only a test sets this: purchases then succeed as if paid.</summary>
    public static bool paidForTests;
    static readonly List<string> owned = new List<string>();

    public static void init(string key)
    {
        Debug.Log("Billing: init");
        GoogleIABManager.RaiseBillingSupported();
    }

    public static void purchaseProduct(string sku)
    {
        if (!paidForTests)
        {
            Debug.Log("Billing: purchase " + sku + " failed: unpaid");
            GoogleIABManager.RaisePurchaseFailed("purchase of " + sku + " was not paid", 1); // 1: the user did not pay
            return;
        }
        Debug.Log("Billing: purchase " + sku + " paid");
        if (!owned.Contains(sku)) owned.Add(sku);
        GoogleIABManager.RaisePurchaseSucceeded(new GooglePurchase { productId = sku });
    }

    public static void consumeProduct(string sku)
    {
        if (!owned.Remove(sku))
        {
            Debug.Log("Billing: consume " + sku + " failed: not owned");
            GoogleIABManager.RaiseConsumeFailed(sku + " is not owned");
            return;
        }
        Debug.Log("Billing: consumed " + sku);
        GoogleIABManager.RaiseConsumeSucceeded(new GooglePurchase { productId = sku });
    }

    /// <summary>Reports the owned items asked about; no prices are known, so the sku list is empty.</summary>
    public static void queryInventory(string[] skus)
    {
        List<GooglePurchase> found = new List<GooglePurchase>();
        foreach (string sku in owned.ToArray())
            if (Array.IndexOf(skus, sku) >= 0) found.Add(new GooglePurchase { productId = sku });
        Debug.Log("Billing: inventory of " + skus.Length + " items, " + found.Count + " owned");
        GoogleIABManager.RaiseQueryInventorySucceeded(found, new List<GoogleSkuInfo>());
    }
}
