using UnityEngine;
using Xunit;
using static StageHost;
using static Stage2Host;

public class J52_RetryFromCheckPoint
{
	static void Die()
	{
		Touch(G("wall"));
		Engine.RunUntil(() => dead_main.bOK && select_main.bDownComplete, 600);
	}

	[Fact]
	public void J52_retry_returns_to_the_checkpoint_trial_birds_pay_2_or_3_coins_else_the_shop()
	{
		Setup(1, 1, r =>
		{
			Scenes.AddItem(r, "item1", -4, 0);
			Scenes.AddCheckPoint(r, 1, -2, -1);
			Scenes.AddItem(r, "item2", 0, 0);
			Scenes.AddCoin(r, 1, 1, 0);
			Scenes.AddBarrier(r, "wall", "Untagged", 3, 0);
		});
		PlayerPrefs.SetInt("cp01011", 1);
		PlayerPrefs.SetInt("coin", 2);
		ViaMenu();
		// An item, the bought checkpoint reached, another item and a coin, then a wall.
		Engine.Tap();
		Touch(G("item1"));
		FlyTo(-2);
		Touch(G("cp_collider1"));
		Engine.Tap();
		Touch(G("item2"));
		Touch(G("coin1"));
		Fly(40);
		Assert.Equal((2, 3), (item_1.count, xStage.coin));
		Die();

		// The free bird retries at no cost: camera and bird back at the checkpoint, its item count, the coin dropped.
		Tap("in_ui_die_btn_retry", 0.2f);
		Assert.Equal((1, 1, 2, 2, 0), (xStage.nRetryCount, item_1.count, xStage.coin, Shown("xScore_coin"), xStage.tempCoinList.Count));
		Assert.Equal(PlayerPrefs.GetFloat("cpcx", 0), Cam.position.x);
		Assert.Equal(new Vector3(PlayerPrefs.GetFloat("cpbx", 0) - 0.3f, PlayerPrefs.GetFloat("cpby", 0) + 1.2f), Player.transform.position);
		Assert.Equal((0f, 1f), (G("item2").transform.position.x, G("coin1").transform.position.x));
		Assert.True(BirdMove.bHome);

		// The trial small bird needs 3 coins: with 2 the coin shop opens; the trial big bird pays 2 and retries.
		Engine.Tap();
		Die();
		Tap("select_btn_sel_char2", 0.2f);
		Tap("in_ui_die_btn_retry");
		Assert.True(shop_main.bShow);
		Assert.Equal((2, 1), (xStage.coin, xStage.nRetryCount));
		Tap("shop_btn_exit", 2.5f);
		Tap("select_btn_sel_char0", 0.2f);
		Tap("in_ui_die_btn_retry", 0.2f);
		Assert.Equal((0, 0, 2), (xStage.getCoin(), xStage.coin, xStage.nRetryCount));
		Assert.Equal("s_cp_buy", LastSound.name);
		Assert.Equal("ani_bird_big_free", Player.GetComponent<tk2dSpriteAnimator>().Library.name);
		Assert.Empty(Engine.Errors);
	}
}
