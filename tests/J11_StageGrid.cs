/*
 * Opens the menu on chapter 2 with saved stars and medals and checks each stage button's lock,
 * stars and hard medal, the marker on the furthest stage, and the blinking new-chapter icon. It
 * then goes back to chapter 1 and checks the same parts there.
 */
using UnityEngine;
using Xunit;
using static MenuHost;

public class J11_StageGrid
{
	[Fact]
	public void J11_stage_buttons_show_locks_stars_medals_and_the_furthest_stage()
	{
		// chapter 2 all played, not yet unlocked onward: new-chapter icon blinks, marker on stage 8
		Open("chapter=2 star02=22222222 hard02-08=1 star01=310 hard01-01=1");
		Assert.Equal(0, Alpha(Part(8, "lock")));
		Assert.Equal(1, Part(8, "star2").transform.localScale.x);
		Assert.Equal(0, Part(8, "star3").transform.localScale.x);
		Assert.Equal(1, Alpha(Part(8, "hard_medal")));
		Assert.Equal(0, Alpha(Part(7, "hard_medal")));
		// The marker x is -6.52 plus 1.45 per stage: for stage 8 that is -6.52 + 11.6 = 5.08, at
		// height -1.25.
		Assert.Equal(new Vector3(-6.52f + 8 * 1.45f, -1.25f, 0), Pos("cur_stage"));
		var icon = G("newChapter");
		float a = Alpha(icon);
		// The icon's alpha changes within 5 frames, so it is blinking.
		Engine.Step(5);
		Assert.True(icon.GetComponent<newChapter>().bAlive);
		Assert.NotEqual(a, Alpha(icon));

		// chapter 1: 3 stars and medal, 1 star, reached without stars, then locked; marker lower on stage 3
		Click("btn_chap_prev", 2.5f);
		// star01=310 gives stage 1 three stars, stage 2 one star and stage 3 none. Stage 3 is
		// reached but unstarred, and stage 4 is locked.
		Assert.Equal(1, Part(1, "star3").transform.localScale.x);
		Assert.Equal(1, Alpha(Part(1, "hard_medal")));
		Assert.Equal(1, Part(2, "star1").transform.localScale.x);
		Assert.Equal(0, Part(2, "star2").transform.localScale.x);
		Assert.Equal(0, Alpha(Part(3, "lock")));
		Assert.Equal(0, Part(3, "star1").transform.localScale.x);
		Assert.Equal(1, Alpha(Part(4, "lock")));
		Assert.Equal(0, Alpha(Part(8, "hard_medal")));
		Assert.Equal(-6.52f + 3 * 1.45f, Pos("cur_stage").x, 4);
		// On chapter 1 the marker sits lower, at -1.55 rather than -1.25.
		Assert.Equal(-1.55f, Pos("cur_stage").y, 4);
		Assert.False(icon.GetComponent<newChapter>().bAlive);
		// On chapter 1 the icon stops blinking and is fully transparent.
		Assert.Equal(0, Alpha(icon));
		Assert.Empty(Engine.Errors);
	}
}
