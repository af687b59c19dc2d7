/*
 * Routes Google in-app billing events from GoogleIABManager to three static callbacks that other
 * code sets before it starts a billing step. The handlers are attached while the component is
 * enabled and removed when it is disabled. When billing is reported supported, the init callback
 * runs. A successful purchase calls the purchase callback with true and then saves to the cloud. A
 * failed purchase clears that callback without calling it. An inventory query either finishes at
 * once when there are no purchases or consumes each purchased item, and the query callback then
 * runs on the first consume success.
 */
using UnityEngine;
using System.Collections.Generic;

public class DRARIRAInappListener : MonoBehaviour
{
	/// <summary>
	/// Run each time billing is reported supported; nothing here clears it, so it fires again on
	/// every such event.
	/// </summary>
	public static System.Action mInitCallback = null;
	public static System.Action mQueryCallback;
	/// <summary>
	/// Gets true on success; on failure it is set to null instead of being called with false.
	/// </summary>
	public static System.Action<bool> mPurchaseCallback;

	/// <summary>
	/// Because subscription happens here and removal happens in OnDisable, a disabled listener gets
	/// no events, and enabling it again does not subscribe it twice.
	/// </summary>
	void OnEnable()
	{
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
	}

	void OnDisable()
	{
		GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
	}

	void billingSupportedEvent()
	{
		Debug.Log("billingSupportedEvent");
		if (mInitCallback != null) mInitCallback();
	}

	void billingNotSupportedEvent(string error)
	{
		Debug.Log("billingNotSupportedEvent: " + error);
	}

	void purchaseCompleteAwaitingVerificationEvent(string purchaseData, string signature)
	{
		Debug.Log("purchaseCompleteAwaitingVerificationEvent. purchaseData: " + purchaseData + ", signature: " + signature); 
	}

	void purchaseSucceededEvent(GooglePurchase purchase)
	{
		Debug.Log("purchaseSucceededEvent: " + purchase);
		// The cloud save only happens when a callback is registered, and the callback is not
		// cleared afterwards, so it stays set for later purchase events.
		if (mPurchaseCallback != null)
		{
			mPurchaseCallback(true);
			DRARIRAGoogle.Instance.SaveToCloud();
		}
	}

	void purchaseFailedEvent(string error, int response)
	{
		Debug.Log("purchaseFailedEvent: " + error);
		mPurchaseCallback = null;
	}

	void queryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
	{
		Debug.Log(string.Format("queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count));
		Prime31.Utils.logObject(purchases);
		Prime31.Utils.logObject(skus);

		// With no purchases there is nothing to consume, so the query step finishes here and the
		// callback is cleared.
		if(purchases.Count <= 0)
		{
			if(mQueryCallback != null) 	mQueryCallback();
			mQueryCallback = null;
		}
		else
		{
			// Only items in the Purchased state are consumed. Each consume success runs and then
			// clears mQueryCallback, so with two purchased items it runs after the first consume
			// only. If no item is Purchased, the callback is neither run nor cleared.
			for(int i = 0 ; i < purchases.Count ; ++i)
			{
				if(purchases[i].purchaseState == GooglePurchase.GooglePurchaseState.Purchased)
				{
					GoogleIAB.consumeProduct(purchases[i].productId);
				}
			}
		}
	}

	void queryInventoryFailedEvent(string error)
	{
		Debug.Log("queryInventoryFailedEvent: " + error);
		// The callback is dropped without being called.
		mQueryCallback = null;
	}

	void consumePurchaseSucceededEvent(GooglePurchase purchase)
	{
		Debug.Log("consumePurchaseSucceededEvent: " + purchase);
		if(mQueryCallback != null) 	mQueryCallback();
		mQueryCallback = null;
	}

	/// <summary>
	/// The query callback stays set here, so a later consume success can still run it.
	/// </summary>
	void consumePurchaseFailedEvent(string error)
	{
		Debug.Log("consumePurchaseFailedEvent: " + error);
	}
}
