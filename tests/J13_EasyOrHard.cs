/*
 * Opens the easy-or-hard popup for stage 4 of chapter 1 with 0 and then 1 coin. It checks that
 * easy without coins opens the shop and starts nothing, that hard starts free, and that easy
 * spends the coin and starts in easy mode.
 */
using UnityEngine;
using Xunit;
using static MenuHost;

public class J13_EasyOrHard
{
	[Fact]
	public void J13_easy_costs_a_coin_hard_is_free_no_coins_opens_the_shop()
	{
		Open("chapter=1 star01=3330 coin=0");
		Click("btn_stage4");
		Assert.True(easy_main.bShow);
		Click("easy_btn_easy");	// no coin: the coin shop opens over it
		Assert.True(shop_main.bShow);
		Assert.False(xStage.bEasyMode);
		Assert.Equal("Main", Application.loadedLevelName);
		// Closing the shop and then the popup removes both popup objects.
		Click("shop_btn_exit");
		Assert.Null(G("UI_shop(Clone)"));
		Click("easy_btn_exit");
		Assert.False(easy_main.bShow);
		Assert.Null(G("UI_popup_easy_mode(Clone)"));

		Click("btn_stage4");
		Click("easy_btn_hard");
		Assert.Equal("Stage", Application.loadedLevelName);
		Assert.False(xStage.bEasyMode);
		Assert.Equal(1, PlayerPrefs.GetInt("chapter"));
		Assert.Equal(4, PlayerPrefs.GetInt("stage"));
		// Hard mode leaves the coin count at 0.
		Assert.Equal(0, PlayerPrefs.GetInt("coin"));

		Open("chapter=1 star01=3330 coin=1");
		Click("btn_stage4");
		Click("easy_btn_easy");
		Assert.Equal("Stage", Application.loadedLevelName);
		Assert.True(xStage.bEasyMode);
		// Easy mode spent the single coin, leaving 0.
		Assert.Equal(0, PlayerPrefs.GetInt("coin"));
		Assert.Equal(4, PlayerPrefs.GetInt("stage"));
		Assert.Empty(Engine.Errors);
	}
}
