/*
 * Makes two purchases through the Olleh wrapper and answers each one twice by messaging the store
 * object. Each buyer callback must fire once: with false and the store's message on failure, and
 * with true and SUCCESS on success.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using Olleh = SelreTix.DRARIRAOlleh;

public class J06_OllehPurchase
{
	[Fact]
	public void J06_store_answers_reach_the_buyer_once()
	{
		Scenes.Setup("ko_KR");
		var got = new List<string>();
		Olleh.Instance.PurchaseProduct("app", "item1", (ok, msg) => got.Add(ok + " " + msg));
		// The first purchase starts the store's Init before the purchase call.
		Assert.Equal(new[] { "DRARIRAOllehIAP.Init(currentActivity, DRARIRAOlleh)", "DRARIRAOllehIAP.PurchaseProduct(app, item1)" }, StartHost.Java);

		GameObject store = GameObject.Find("DRARIRAOlleh");
		store.SendMessage("PurchaseFail", "unpaid");   // the store answers unpaid
		store.SendMessage("PurchaseFail", "unpaid");   // a second answer reaches no one
		Assert.Equal(new[] { "False unpaid" }, got);

		Olleh.Instance.PurchaseProduct("app", "item2", (ok, msg) => got.Add(ok + " " + msg));
		store.SendMessage("PurchaseSuccess");   // paid, as only a test may answer
		store.SendMessage("PurchaseSuccess");
		Assert.Equal(new[] { "False unpaid", "True SUCCESS" }, got);
		Assert.Empty(Engine.Errors);
	}
}
