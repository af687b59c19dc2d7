/*
 * Checks that buying chapter 1 with 19 coins changes nothing, while 25 coins pay 20, unlock and
 * switch to the chapter, and open the purchase-complete popup until its OK is clicked.
 */
using UnityEngine;
using Xunit;
using static MenuHost;

public class J10_UnlockForCoins
{
	[Fact]
	public void J10_twenty_coins_buy_the_next_chapter_nineteen_buy_nothing()
	{
		Open("chapter=0 coin=19");
		Click("btn_chap_next");
		Click("in_ui_main_unlock_chap_btn_money");
		// 19 coins is short of the price, so the coin count stays and there is no popup, ownership
		// or switch.
		Assert.Equal(19, PlayerPrefs.GetInt("coin"));
		Assert.Null(G("UI_popup_purchase_complete(Clone)"));
		Assert.Equal(0, PlayerPrefs.GetInt("chapter_own0"));
		Assert.Equal(0, xStage.cur_chapter);

		Open("chapter=0 coin=25");
		Click("btn_chap_next");
		Click("in_ui_main_unlock_chap_btn_money");
		// 25 − 20 leaves 5, both saved and shown.
		Assert.Equal(5, PlayerPrefs.GetInt("coin"));
		Assert.Equal(5, Shown("xScore_coin"));
		Assert.Equal(1, PlayerPrefs.GetInt("chapter_own0"));
		Assert.Equal(1, xStage.cur_chapter);
		Assert.Equal(0, Pos("chap1").y);
		Assert.False(unlock_main.bShow);
		Assert.True(complete_main.bShow);
		Click("in_ui_popup_purchase_ok_btn");
		Assert.False(complete_main.bShow);
		Assert.Null(G("UI_popup_purchase_complete(Clone)"));
		Assert.Empty(Engine.Errors);
	}
}
