// Stand-in for the Prime31 Android plugins: AdMob banner and interstitial, the Utils logger
// (namespace Prime31) and Google in-app billing (global namespace).
// No ad server and no billing server. The billing stand-in answers UNPAID for every purchase;
// it has no switch to pay. Its events are public static delegate fields, so a test can raise them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace Prime31
{
	public static class AdMobAndroid
	{
		// The argument of the last hideBanner call.
		public static bool BannerHidden { get; private set; }

		public static bool InterstitialReady { get; private set; }

		public static int InterstitialShowCount { get; private set; }

		public static void hideBanner(bool shouldHide)
		{
			BannerHidden = shouldHide;
		}

		public static void requestInterstital(string adUnitId)
		{
			InterstitialReady = true;
		}

		public static bool isInterstitalReady()
		{
			return InterstitialReady;
		}

		// Shows a ready interstitial; with none ready it does nothing.
		public static void displayInterstital()
		{
			if (InterstitialReady)
			{
				InterstitialShowCount++;
				InterstitialReady = false;
			}
		}
	}

	public static class Utils
	{
		public static void logObject(object obj)
		{
			Debug.Log(Describe(obj));
		}

		private static string Describe(object obj)
		{
			if (obj == null)
			{
				return "null";
			}
			IEnumerable items = obj as IEnumerable;
			if (items == null || obj is string)
			{
				return obj.ToString();
			}
			StringBuilder sb = new StringBuilder("[");
			bool first = true;
			foreach (object item in items)
			{
				if (!first)
				{
					sb.Append(", ");
				}
				sb.Append(item == null ? "null" : item.ToString());
				first = false;
			}
			sb.Append("]");
			return sb.ToString();
		}
	}
}

public class GoogleSkuInfo
{
}

public class GooglePurchase
{
	public enum GooglePurchaseState
	{
		Purchased,
		Canceled,
		Refunded
	}

	public string productId { get; set; }

	public GooglePurchaseState purchaseState { get; set; }

	public override string ToString()
	{
		return "GooglePurchase(" + productId + ", " + purchaseState + ")";
	}
}

public static class GoogleIABManager
{
	public static Action billingSupportedEvent;
	public static Action<string> billingNotSupportedEvent;
	public static Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static Action<string> queryInventoryFailedEvent;
	public static Action<string, string> purchaseCompleteAwaitingVerificationEvent;
	public static Action<GooglePurchase> purchaseSucceededEvent;
	public static Action<string, int> purchaseFailedEvent;
	public static Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static Action<string> consumePurchaseFailedEvent;
}

public static class GoogleIAB
{
	// The response code sent with every purchaseFailedEvent: the purchase was not paid.
	public const int UnpaidResponseCode = 1;

	public static bool LoggingEnabled { get; private set; }

	public static bool AutoVerifySignatures { get; private set; }

	// Reports billing as supported.
	public static void init(string publicKey)
	{
		Action handler = GoogleIABManager.billingSupportedEvent;
		if (handler != null)
		{
			handler();
		}
	}

	public static void enableLogging(bool shouldEnable)
	{
		LoggingEnabled = shouldEnable;
	}

	public static void setAutoVerifySignatures(bool shouldVerify)
	{
		AutoVerifySignatures = shouldVerify;
	}

	// Nothing is owned and no product details are known: both lists are empty.
	public static void queryInventory(string[] skus)
	{
		Action<List<GooglePurchase>, List<GoogleSkuInfo>> handler = GoogleIABManager.queryInventorySucceededEvent;
		if (handler != null)
		{
			handler(new List<GooglePurchase>(), new List<GoogleSkuInfo>());
		}
	}

	// Every purchase answers unpaid.
	public static void purchaseProduct(string sku)
	{
		Action<string, int> handler = GoogleIABManager.purchaseFailedEvent;
		if (handler != null)
		{
			handler("UNPAID: " + sku + " was not paid", UnpaidResponseCode);
		}
	}

	public static void consumeProduct(string sku)
	{
		Action<GooglePurchase> handler = GoogleIABManager.consumePurchaseSucceededEvent;
		if (handler != null)
		{
			GooglePurchase purchase = new GooglePurchase();
			purchase.productId = sku;
			purchase.purchaseState = GooglePurchase.GooglePurchaseState.Purchased;
			handler(purchase);
		}
	}
}
