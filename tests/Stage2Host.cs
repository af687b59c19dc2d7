using UnityEngine;

// Shared steps of the stage tests J51-J59 (with StageHost): the way in from the menu, a tap on a popup's button
// once it has slid in, and a coin pack the store answers paid.
public static class Stage2Host
{
	public static GameObject G(string name) { return GameObject.Find(name); }

	/// <summary>After StageHost.Setup: the way the game comes to a stage, the menu on the saved chapter, a tap on the
	/// saved stage's button, its fade, "Stage". (Stage buttons play the menu's sounds, mode_main.me, as in the game.)</summary>
	public static void ViaMenu()
	{
		PlayerPrefs.SetInt("main_bird", bird_select.main_bird);
		mode_main.nCurrentPlayedStageIndex = res_main.nCurClearStageIndex = -1;
		mode_select_main.state = mode_select_State._wait;
		Engine.LoadLevelNow("Main");
		Engine.RunSeconds(1);
		MenuHost.Click("btn_stage" + PlayerPrefs.GetInt("stage"), 2);
	}

	/// <summary>Waits until the named button can be hit, taps it, then runs the given seconds.</summary>
	public static void Tap(string name, float seconds = 1.5f)
	{
		Engine.RunUntil(() => Engine.Hittable(G(name)), 600);
		Engine.Click(G(name));
		Engine.RunSeconds(seconds);
	}

	/// <summary>A tap on the shop's 30-coin pack that the store answers PAID, as only a test may: billing started as at
	/// launch, the stand-in's unpaid answer held back for the tap, then the purchase reported.</summary>
	public static void PaidTap()
	{
		DRARIRAInapp.Instance.Init();
		var unpaid = GoogleIABManager.purchaseFailedEvent;
		GoogleIABManager.purchaseFailedEvent = null;
		Tap("in_ui_shop_btn2", 0);
		GoogleIABManager.purchaseFailedEvent = unpaid;
		GoogleIABManager.purchaseSucceededEvent(new GooglePurchase { productId = DRARIRAInapp.PIDS[1], purchaseState = GooglePurchase.GooglePurchaseState.Purchased });
		Engine.RunSeconds(1.5f);
	}
}
