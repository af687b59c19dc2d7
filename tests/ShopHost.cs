// Shared setup for the shop jobs (J65-J68): the menu's coin shop, opened as a player short of coins opens it.
using UnityEngine;
using static MenuHost;

static class ShopHost
{
	/// <summary>The menu on chapter 1 with no coins; stage 4's easy button then opens the coin shop, slid in.</summary>
	public static void OpenShop()
	{
		Open("chapter=1 star01=3330 coin=0");
		Click("btn_stage4");
		Click("easy_btn_easy");
	}

	/// <summary>A click on a coin button that the store answers PAID, as only a test may: the stand-in's unpaid answer
	/// is held back for the click, then the store reports the product bought.</summary>
	public static void PaidClick(string button, string product)
	{
		_ = DRARIRAInapp.Instance;	// its listener, which the click would make, made first so its unpaid answer can be held back
		var unpaid = GoogleIABManager.purchaseFailedEvent;
		GoogleIABManager.purchaseFailedEvent = null;
		Click(button, 0.1f);
		GoogleIABManager.purchaseFailedEvent = unpaid;
		GoogleIABManager.purchaseSucceededEvent(new GooglePurchase { productId = product, purchaseState = GooglePurchase.GooglePurchaseState.Purchased });
		Engine.RunSeconds(1.2f);
	}
}
