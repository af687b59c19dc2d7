/*
 * Checks the chapter-unlock page in two cases. With too few stars, only the coin button is offered
 * and closing the page leaves the chapter unowned. With every star, the star button unlocks
 * chapter 1 and switches to it.
 */
using UnityEngine;
using Xunit;
using static MenuHost;

public class J09_UnlockWithStars
{
	[Fact]
	public void J09_enough_stars_unlock_the_next_chapter_too_few_show_no_star_button()
	{
		// 23 of the 24 stars chapter 1 needs: the coin page opens, no star button
		Open("chapter=0 star00=33333332");
		Click("btn_chap_next");
		Assert.True(unlock_main.bShow);
		// The needed count (24) and the collected count (23) are shown on the page-0 counters.
		Assert.Equal(24, Shown("star_counter0"));
		Assert.Equal(23, Shown("star_counter_more0"));
		Assert.True(Hit("in_ui_main_unlock_chap_btn_money"));
		Assert.False(Hit("in_ui_unlock_chap_btn_star"));
		Click("unlock_btn_exit0");
		Assert.False(unlock_main.bShow);
		Assert.Equal(0, PlayerPrefs.GetInt("chapter_own0"));

		Open("chapter=0 star00=33333333");
		Click("btn_chap_next");
		// With all 24 stars, the collected count is shown on the page-1 counter, and the star
		// button appears.
		Assert.Equal(24, Shown("star_counter_more1"));
		Click("in_ui_unlock_chap_btn_star");
		Assert.False(unlock_main.bShow);
		// Unlocking stores chapter_own0 as 1 and makes chapter 1 current.
		Assert.Equal(1, PlayerPrefs.GetInt("chapter_own0"));
		Assert.Equal(1, xStage.cur_chapter);
		Assert.Equal(0, Pos("chap1").y);
		Assert.Equal(100, Pos("chap0").y);
		Assert.True(G("leafManager1").GetComponent<leaf_Manager>().enabled);
		Assert.True(Hit("btn_chap_prev"));
		Assert.Equal(-1.6f, Pos("CPlayer0").x, 3);
		Assert.Equal(1, Shown("chap_num"));
		Assert.Empty(Engine.Errors);
	}
}
