using UnityEngine;
using Xunit;
using static MenuHost;
using static Menu2Host;

public class J15_ChooseBird
{
	[Fact]
	public void J15_an_owned_bird_is_chosen_and_saved_a_bird_not_owned_opens_the_character_shop()
	{
		Open2("chapter=1 isMyBird0=1 unlimit_score_best1=10");
		Assert.Null(G("in_char_lock0"));	// owned: lock hidden
		Assert.NotNull(G("in_char_lock2"));
		Assert.Equal(10, Shown("xScore_unlimit"));
		PlayerPrefs.SetInt("unlimit_score_best3", 42);	// a best of the owned bird 0 saved since the menu opened

		Click("CPlayer0");
		Assert.Equal(0, bird_select.main_bird);
		Assert.Equal(0, PlayerPrefs.GetInt("main_bird"));
		Assert.True(G("CPlayer0/spr").GetComponent<tk2dSpriteAnimator>().Playing);
		Assert.Equal(42, Shown("xScore_unlimit"));

		Click("CPlayer1");
		Assert.Equal(1, bird_select.main_bird);
		Assert.Equal(1, PlayerPrefs.GetInt("main_bird"));
		Assert.False(G("CPlayer0/spr").GetComponent<tk2dSpriteAnimator>().Playing);

		// bird 2 not owned: the character shop slides in on its page; the choice stays
		Assert.Null(G("UI_shop_char(Clone)"));
		Click("CPlayer2");
		Assert.True(shop_char_main.bShow);
		Assert.Equal(1, shop_char_main.nCharIndex);
		Assert.Equal(0, Pos("UI_shop_char(Clone)/back_bird2").y, 3);
		Assert.Equal(10, Pos("UI_shop_char(Clone)/back_bird0").y, 3);
		Assert.Equal(1, bird_select.main_bird);
		Assert.Equal(1, PlayerPrefs.GetInt("main_bird"));
		Assert.Empty(Engine.Errors);
	}
}
