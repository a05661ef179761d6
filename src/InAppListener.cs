/*
 * Each plugin callback becomes one call on the InAppManager on this GameObject. The handlers are
 * registered only while the component is enabled, so plugin answers that arrive while it is
 * disabled reach no one. A successful inventory query turns into a run of per-product calls and
 * then one completion call. Every other event maps to a single manager call.
 */
using System.Collections.Generic;
using UnityEngine;
using Prime31;

/// <summary>
/// Sits beside InAppManager and hands the billing plugin's answers on to its On* methods.
/// </summary>
public class InAppListener : MonoBehaviour
{
    void OnEnable()
    {
        // The plugin's events are static, so each += here needs its matching -= in OnDisable, or
        // the handler stays subscribed after this component is disabled or destroyed.
        GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
        GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
        GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
        GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
        GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
        GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
    }

    void OnDisable()
    {
        GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
        GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
        GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
        GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
        GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
        GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
    }

    void queryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
    {
        // The manager is looked up on every callback, so an InAppManager must be on this
        // GameObject. If it is missing, GetComponent returns null and the calls below throw.
        InAppManager manager = GetComponent<InAppManager>();
        // The store's product details go in first, then the products already owned. Only after
        // both is completion reported with true, so the manager sees the full inventory when it
        // finishes.
        foreach (GoogleSkuInfo sku in skus)
            manager.OnAddStoreProductInfo(sku.productId, sku.price, sku.title, sku.description, sku.currencySymbol, sku.currencyCode);
        foreach (GooglePurchase purchase in purchases)
            manager.OnAddPurchasedProduct(purchase);
        manager.OnCheckInventoryComplete(true);
    }

    void queryInventoryFailedEvent(string error)
    {
        Debug.Log("queryInventoryFailedEvent: " + error);
        GetComponent<InAppManager>().OnCheckInventoryComplete(false);
    }

    void purchaseSucceededEvent(GooglePurchase purchase)
    {
        GetComponent<InAppManager>().OnPurchase(purchase.productId, purchase.originalJson, purchase.signature);
    }

    void purchaseFailedEvent(string error, int response)
    {
        // The cancelled flag is true only for the user-cancelled response code.
        // InAppPurchaseHandler uses it to skip the error popup.
        GetComponent<InAppManager>().OnPurchaseError(error, response == GoogleIAB.BILLING_RESPONSE_RESULT_USER_CANCELED);
    }

    void consumePurchaseSucceededEvent(string productId)
    {
        GetComponent<InAppManager>().OnConsumeProduct(productId);
    }

    // A failed consume reports no product id.
    void consumePurchaseFailedEvent(string error)
    {
        Debug.Log("consumePurchaseFailedEvent: " + error);
        GetComponent<InAppManager>().OnConsumeProduct();
    }
}
