using UnityEngine;
using Xunit;
using static EndlessHost;
using static StageHost;

public class J63_EndlessScore
{
	[Fact]
	public void J63_items_raise_the_endless_score_and_coins_are_saved_at_once()
	{
		Start("coin=5");
		// Each item the bird meets counts on "xScore_score"; an eaten item counts no more.
		for (int n = 1; n <= 2; n++)
		{
			GameObject item = FlyToItem();
			Touch(item);
			Engine.Step(3);
			Assert.Equal((n, n), (item_1.count, Shown("xScore_score")));
			Assert.Equal("s_item", LastSound.name);
			Touch(item);
			Assert.Equal(n, item_1.count);
		}

		// The coin the controller brings: met, it is saved at once (no run to finish) and shown; met again it adds nothing.
		GameObject coin = Ctl.coin_base;
		Fly(() => System.Math.Abs(coin.transform.position.x - Player.transform.position.x) < 0.1f);
		Touch(coin);
		Assert.Equal("s_item_coin", LastSound.name);
		Engine.RunSeconds(0.6f);
		Assert.Equal((6, 6, 6), (PlayerPrefs.GetInt("coin"), xStage.coin, Shown("xScore_coin")));
		Touch(coin);
		Engine.RunSeconds(0.6f);
		Assert.Equal(6, PlayerPrefs.GetInt("coin"));
		Assert.Empty(Engine.Errors);
	}
}
