using UnityEngine;
using Xunit;
using static StageHost;
using static Stage2Host;

public class J51_BuyCheckPoint
{
	[Fact]
	public void J51_unlock_buys_the_checkpoint_for_2_coins_too_few_open_the_shop_x_closes()
	{
		Setup(1, 1, r =>
		{
			Scenes.AddCoin(r, 1, -4, 0);
			Scenes.AddCheckPoint(r, 1, -2, -1);
			Scenes.AddCheckPoint(r, 2, 2, -1);
		});
		PlayerPrefs.SetInt("coin", 1);
		ViaMenu();
		// One coin saved, one taken (pending): the bird lands on the checkpoint and its popup slides in.
		Engine.Tap();
		Touch(G("coin1"));
		FlyTo(-2);
		item_1.count = 5;
		xStage.nRetryCount = 4;
		Touch(G("cp_collider1"));
		Assert.Equal((bState.State_WP, 2), (BirdMove.state, xStage.coin));
		Tap("in_ui_cp_btn_unlock");

		// Bought: key, the perch kept as the checkpoint, 2 coins paid and the pending coin banked, lock and prompt gone.
		Assert.Equal((1, 1, 0, 5), (PlayerPrefs.GetInt("cp01011"), xStage.cur_checked_cp, xStage.nRetryCount, item_1.count_retry_prev));
		Assert.Equal((Cam.position.x, G("spr_obj_cp1").transform.position.x), (PlayerPrefs.GetFloat("cpcx", 0), PlayerPrefs.GetFloat("cpbx", 0)));
		Assert.Equal((0, 0, 1, 0), (xStage.getCoin(), Shown("xScore_coin"), PlayerPrefs.GetInt("coin01011"), xStage.tempCoinList.Count));
		Assert.Equal(1, PlayerPrefs.GetInt("ach_UnlockCPCount"));
		Assert.Equal("s_cp_buy", LastSound.name);
		Assert.True(G("cp_lock_icon(Clone)").transform.position.y > 50);
		Assert.Equal(0f, G("cp_buy_title").GetComponent<tk2dSprite>().color.a);
		Assert.False(cp_main.bShow || Engine.Hittable(G("in_ui_cp_btn_unlock")));
		Assert.Equal(bState.State_WAIT, BirdMove.state);

		// With too few coins the unlock opens the coin shop instead; the shop closed, x closes the popup unbought.
		Engine.Tap();
		FlyTo(2);
		Touch(G("cp_collider2"));
		Tap("in_ui_cp_btn_unlock");
		Assert.True(shop_main.bShow);
		Assert.Same(mode_main.me.s_button, LastSound);
		Tap("shop_btn_exit", 2.5f);
		Assert.Null(G("UI_shop(Clone)"));
		Assert.True(cp_main.bShow);
		Tap("cp_btn_x");
		Assert.False(cp_main.bShow || Engine.Hittable(G("cp_btn_x")));
		Assert.Equal((bState.State_WAIT, 0, 1, 1), (BirdMove.state, PlayerPrefs.GetInt("cp01012"), xStage.cur_checked_cp, PlayerPrefs.GetInt("ach_UnlockCPCount")));
		Assert.Empty(Engine.Errors);
	}
}
