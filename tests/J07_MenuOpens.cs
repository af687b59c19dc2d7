using UnityEngine;
using Xunit;
using static MenuHost;

public class J07_MenuOpens
{
	[Fact]
	public void J07_menu_shows_saved_progress_and_the_popup_after_the_stage_played()
	{
		// back from stage 4-8: coins, best endless score, chapter 4 with its leaves, no next arrow, music, "coming soon"
		Open("chapter=4 coin=37 unlimit_score_best2=55 star04=33333333", 8);
		Assert.Equal(37, Shown("xScore_coin"));
		Assert.Equal(55, Shown("xScore_unlimit"));
		Assert.Equal(0, Pos("chap4").y);
		Assert.Equal(100, Pos("chap0").y);
		Assert.True(G("leafManager4").GetComponent<leaf_Manager>().enabled);
		Assert.False(G("leafManager0").GetComponent<leaf_Manager>().enabled);
		Assert.True(Hit("btn_chap_prev"));
		Assert.False(Hit("btn_chap_next"));
		Assert.True(G("bgmMain").GetComponent<AudioSource>().isPlaying);
		Assert.NotNull(G("DRARIRATapjoy"));
		Assert.True(soon_main.bShow);
		Assert.True(Hit("in_ui_popup_soon_btn_ok"));
		Assert.False(G("newChapter").GetComponent<newChapter>().bAlive);

		// back from 0-6 with sound switched off: chapter 0 (no prev arrow, side birds away), rate popup, no music,
		// and the new-chapter icon blinks (all stages starred, chapter 1 not owned)
		Open("chapter=0 bSound=0 star00=33333333", 6);
		Assert.Equal(0, Pos("chap0").y);
		Assert.False(Hit("btn_chap_prev"));
		Assert.True(Hit("btn_chap_next"));
		Assert.Equal(-101.6f, Pos("CPlayer0").x, 3);
		Assert.True(comment_main.bShow);
		Assert.True(Hit("in_ui_popup_comment_yes"));
		Assert.False(G("bgmMain").GetComponent<AudioSource>().isPlaying);
		Assert.True(G("newChapter").GetComponent<newChapter>().bAlive);
		Assert.Equal(0, Shown("xScore_coin"));
		Assert.Empty(Engine.Errors);
	}
}
