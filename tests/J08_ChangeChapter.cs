/*
 * Opens the menu on chapter 0 with chapter 1 owned, then moves forward and back with the arrows.
 * It checks the wipe, the chapter positions, leaves, arrows, side bird, chapter number, stars and
 * the tutorial pointer.
 */
using UnityEngine;
using Xunit;
using static MenuHost;

public class J08_ChangeChapter
{
	[Fact]
	public void J08_arrows_wipe_to_the_next_and_previous_chapter()
	{
		Open("chapter=0 chapter_own0=1 star00=33333333");
		// While chapter 1 has not been visited, the tutorial pointer sits on the next arrow.
		Assert.Equal(Pos("btn_chap_next"), Pos("tuto_pointers(Clone)"));
		Assert.Equal(1, G("star3").transform.localScale.x);

		Click("btn_chap_next", 0.2f);
		Assert.NotNull(G("fade_chapter(Clone)"));
		Assert.Equal(0, xStage.cur_chapter);	// switches behind the wipe
		// After a second the wipe object is gone and the chapter has changed.
		Engine.RunSeconds(1);
		Assert.Null(G("fade_chapter(Clone)"));
		Assert.Equal(1, xStage.cur_chapter);
		Assert.Equal(0, Pos("chap1").y);
		Assert.Equal(100, Pos("chap0").y);
		Assert.True(G("leafManager1").GetComponent<leaf_Manager>().enabled);
		Assert.False(G("leafManager0").GetComponent<leaf_Manager>().enabled);
		Assert.True(Hit("btn_chap_prev"));
		// The side bird moves from -101.6 on chapter 0 to -1.6 on later chapters.
		Assert.Equal(-1.6f, Pos("CPlayer0").x, 3);
		Assert.Equal(1, Shown("chap_num"));
		Assert.Equal(0, G("star3").transform.localScale.x);	// 1-1 has no stars yet
		Engine.RunSeconds(3);
		Assert.Null(G("tuto_pointers(Clone)"));

		// chapter 1 is not owned: the next arrow offers the unlock instead of switching
		Click("btn_chap_next");
		Assert.Equal(1, xStage.cur_chapter);
		// Chapter 2 stays up at 100 because no switch happened.
		Assert.Equal(100, Pos("chap2").y);

		Click("btn_chap_prev", 2);
		Assert.Equal(0, xStage.cur_chapter);
		Assert.Equal(0, Pos("chap0").y);
		Assert.Equal(100, Pos("chap1").y);
		Assert.False(Hit("btn_chap_prev"));
		Assert.Equal(-101.6f, Pos("CPlayer0").x, 3);
		Assert.Equal(0, Shown("chap_num"));
		Assert.Equal(1, G("star3").transform.localScale.x);
		// Back on chapter 0, the pointer returns to the next arrow.
		Assert.Equal(Pos("btn_chap_next"), Pos("tuto_pointers(Clone)"));
		Assert.Empty(Engine.Errors);
	}
}
