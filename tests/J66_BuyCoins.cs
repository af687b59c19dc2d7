/*
 * Starts billing at launch and opens the shop. An unpaid purchase logs a failure and changes
 * nothing. A paid 30-coin purchase stores the coins, shows them, sets isAdHide, writes "30" to
 * cloud data, and swaps the shop for the purchase complete popup. A second paid purchase leaves 70
 * coins and isAdHide still 1.
 */
using GooglePlayGames;
using UnityEngine;
using Xunit;
using static MenuHost;
using static ShopHost;

public class J66_BuyCoins
{
	[Fact]
	public void J66_unpaid_buys_nothing_paid_gives_30_or_70_coins_and_no_ads()
	{
		StartHost.Launch("en_US");
		StartHost.RunTo("Title");	// billing starts at launch
		// Emptied and sign-in allowed, so the cloud checks below see only this test's writes.
		PlayGamesPlatform.cloudData.Clear();
		PlayGamesPlatform.failSignIn = false;
		OpenShop();
		// Signing in first lets the paid purchase reach cloud data.
		DRARIRAGoogle.Instance.Authenticate(null);
		Click("in_ui_shop_btn2");
		Click("in_ui_shop_btn3");
		Assert.Contains("purchaseFailedEvent: UNPAID: 053_70coin was not paid", Debug.logs);
		Assert.Equal(0, PlayerPrefs.GetInt("coin"));
		Assert.False(PlayerPrefs.HasKey("isAdHide"));
		Assert.True(shop_main.bShow);
		Assert.Null(G("UI_popup_purchase_complete(Clone)"));
		// Nothing reached the cloud and the shop is still open.
		Assert.Empty(PlayGamesPlatform.cloudData);

		PaidClick("in_ui_shop_btn2", DRARIRAInapp.PIDS[1]);
		Assert.Equal(30, PlayerPrefs.GetInt("coin"));
		Assert.Equal(30, Shown("xScore_coin"));
		Assert.Equal(1, PlayerPrefs.GetInt("isAdHide"));
		// The coin total is saved to cloud slot 0 as text.
		Assert.Equal("30", PlayGamesPlatform.cloudData[0]);
		Assert.Null(G("UI_shop(Clone)"));
		Assert.True(complete_main.bShow);
		Click("in_ui_popup_purchase_ok_btn");
		Assert.Null(G("UI_popup_purchase_complete(Clone)"));

		OpenShop();
		PaidClick("in_ui_shop_btn3", DRARIRAInapp.PIDS[2]);
		Assert.Equal(70, PlayerPrefs.GetInt("coin"));
		Assert.Equal(1, PlayerPrefs.GetInt("isAdHide"));
		Assert.True(complete_main.bShow);
		Assert.Empty(Engine.Errors);
	}
}
