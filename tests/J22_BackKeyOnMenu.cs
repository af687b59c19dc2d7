using UnityEngine;
using Xunit;
using static MenuHost;
using static Menu2Host;

public class J22_BackKeyOnMenu
{
	[Fact]
	public void J22_back_closes_the_top_popup_or_asks_to_quit()
	{
		Open2("chapter=4", 8);	// "coming soon"
		Assert.True(soon_main.bShow);
		Back();
		Assert.False(soon_main.bShow);
		Assert.Null(G("UI_popup_soon(Clone)"));

		Open2("chapter=0 coin=25", 6);	// rate popup, then unlock and purchase-complete
		Assert.True(comment_main.bShow);
		Back();
		Assert.False(comment_main.bShow);
		Assert.Null(G("UI_popup_comment(Clone)"));
		Click("btn_chap_next");
		Assert.True(unlock_main.bShow);
		Back();
		Assert.False(unlock_main.bShow);
		Assert.Equal(25, PlayerPrefs.GetInt("coin"));
		Click("btn_chap_next");
		Click("in_ui_main_unlock_chap_btn_money");
		Assert.True(complete_main.bShow);
		Back();
		Assert.False(complete_main.bShow);
		Assert.Null(G("UI_popup_purchase_complete(Clone)"));
		Assert.False(exit_game.bShow);

		// coin shop over the easy popup: Back closes the shop first; then the character shop
		Open2("chapter=1 star01=3330 coin=0");
		Click("btn_stage4");
		Click("easy_btn_easy");
		Assert.True(shop_main.bShow);
		Back();
		Assert.False(shop_main.bShow);
		Assert.True(easy_main.bShow);
		Back();
		Assert.False(easy_main.bShow);
		Click("CPlayer0");
		Assert.True(shop_char_main.bShow);
		Back();
		Assert.False(shop_char_main.bShow);
		Assert.Null(G("UI_shop_char(Clone)"));
		Assert.False(exit_game.bShow);

		// nothing open: the exit question; no closes it, yes quits
		Back();
		Assert.True(exit_game.bShow);
		Assert.True(Hit("exit_no"));
		Click("exit_no");
		Assert.False(exit_game.bShow);
		Assert.False(Hit("exit_yes"));
		Back();
		Assert.False(Application.quitRequested);
		Click("exit_yes");
		Assert.True(Application.quitRequested);
		Assert.Empty(Engine.Errors);
	}
}
