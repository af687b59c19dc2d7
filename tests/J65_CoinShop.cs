/*
 * Shows the coin shop sliding in over the easy popup when the player has no coins. Both the exit
 * button and Escape remove the shop and leave the easy popup open. Escape doesn't reach the exit
 * prompt, and the coin total stays 0.
 */
using UnityEngine;
using Xunit;
using static MenuHost;
using static ShopHost;

public class J65_CoinShop
{
	[Fact]
	public void J65_short_of_coins_the_shop_slides_in_exit_or_back_take_it_away()
	{
		// Zero coins makes the easy button open the shop.
		Open("chapter=1 star01=3330 coin=0");
		Click("btn_stage4");
		Engine.Click(G("easy_btn_easy"));
		Engine.Step();
		Assert.False(Hit("shop_btn_exit"));	// still above the screen
		Engine.RunSeconds(1.2f);
		Assert.True(shop_main.bShow);
		Assert.Equal(0, Pos("UI_shop(Clone)/back").y, 3);
		Assert.True(Alpha(G("UI_shop(Clone)/fade")) > 0.55f);
		Assert.True(Hit("shop_btn_exit"));
		Click("shop_btn_exit");
		Assert.False(shop_main.bShow);
		Assert.Null(G("UI_shop(Clone)"));
		Assert.True(easy_main.bShow);	// the easy popup under it stays

		Click("easy_btn_easy");
		Assert.True(shop_main.bShow);
		Engine.KeyDown(KeyCode.Escape);
		Engine.RunSeconds(1.2f);
		Assert.Null(G("UI_shop(Clone)"));
		Assert.False(shop_main.bShow);
		Assert.True(easy_main.bShow);	// Back closed the shop only
		// The exit prompt staying in _wait shows Escape was used up by the shop.
		Assert.Equal(exit_State._wait, exit_game.state);
		Assert.Equal(0, PlayerPrefs.GetInt("coin"));
		Assert.Empty(Engine.Errors);
	}
}
