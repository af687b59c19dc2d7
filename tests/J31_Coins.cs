using UnityEngine;
using Xunit;
using static StageHost;
using static Stage2Host;

public class J31_Coins
{
	[Fact]
	public void J31_coins_count_pending_are_banked_by_a_checkpoint_and_dropped_on_retry()
	{
		Setup(0, 2, r =>
		{
			Scenes.AddCoin(r, 1, -4, 0);
			Scenes.AddCoin(r, 3, 3, 0);
			Scenes.AddCheckPoint(r, 1, 0, -1.5f);
			Scenes.AddBarrier(r, "wall", "Untagged", 4, 0);
		});
		PlayerPrefs.SetInt("coin", xStage.coin = 5);
		Load();
		GameObject coin1 = GameObject.Find("coin1"), coin3 = GameObject.Find("coin3");

		// A coin taken: it rises and fades, the counter goes up by one; it stays pending (saved total unchanged).
		Engine.Tap();
		Touch(coin1);
		Assert.Equal("s_item_coin", LastSound.name);
		Fly(40);
		Assert.Equal(0f, coin1.GetComponent<tk2dSprite>().color.a);
		Assert.Equal((6, 1, 5), (Shown("xScore_coin"), xStage.getCoinOnStage(), xStage.getCoin()));
		Assert.Equal(new object[] { 1 }, xStage.tempCoinList.ToArray());
		// The same coin does not count twice.
		Touch(coin1);
		Fly(40);
		Assert.Equal((6, 1), (Shown("xScore_coin"), xStage.getCoinOnStage()));

		// Buying the checkpoint (2 coins) banks the pending coin: "coin00021", saved total 5 + 1 - 2.
		FlyTo(0);
		Touch(GameObject.Find("cp_collider1"));
		Engine.RunUntil(() => cp_main.bShow, 120);
		Engine.Click(GameObject.Find("in_ui_cp_btn_unlock"));
		Assert.Equal(1, PlayerPrefs.GetInt("coin00021"));
		Assert.Equal((4, 4), (xStage.getCoin(), Shown("xScore_coin")));
		Assert.Empty(xStage.tempCoinList);

		// A coin taken after it is pending; on death it flies back to where it was.
		Engine.Tap();
		FlyTo(3);
		Touch(coin3);
		Fly(40);
		Assert.Equal(5, Shown("xScore_coin"));
		Touch(GameObject.Find("wall"));
		GameObject rewind = GameObject.Find("coin_rewind(Clone)");
		Assert.Equal(3, rewind.GetComponent<coin_rewind>().index);
		Engine.RunSeconds(2.5f);
		Assert.Equal(new Vector3(3, 0), rewind.transform.position);

		// Retry: the pending coin is dropped; the banked coin is gone from the stage, the other is back.
		Engine.Click(GameObject.Find("in_ui_die_btn_retry"));
		Engine.Step(5);
		Assert.Equal((4, 4, 0), (xStage.coin, Shown("xScore_coin"), xStage.getCoinOnStage()));
		Assert.Empty(xStage.tempCoinList);
		Assert.Equal(100f, GameObject.Find("coin1").transform.position.y);
		Assert.Equal(0f, GameObject.Find("coin3").transform.position.y);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void J31_a_coin_pending_when_the_stage_is_left_is_not_taken_off_later()
	{
		Setup(0, 1, r =>
		{
			Scenes.AddCoin(r, 1, -4, 0);
			Scenes.AddCheckPoint(r, 1, 0, -1.5f);
		});
		PlayerPrefs.SetInt("coin", 2);
		ViaMenu();
		Touch(G("coin1"));	// pending, then the stage is left
		Tap("in_ui_stop_btn", 1);
		Tap("stop_btn_yes", 1);
		Assert.Equal("Main", Application.loadedLevelName);

		MenuHost.Click("btn_stage1", 2);
		Engine.Tap();
		FlyTo(0);
		Touch(G("cp_collider1"));
		Tap("in_ui_cp_btn_unlock");	// exactly 2 coins: bought, not the shop
		Assert.Equal((1, 0, false), (PlayerPrefs.GetInt("cp00011"), xStage.getCoin(), shop_main.bShow));
		Assert.Empty(Engine.Errors);
	}
}
