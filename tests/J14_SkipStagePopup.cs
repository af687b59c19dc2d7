using UnityEngine;
using Xunit;
using static MenuHost;

public class J14_SkipStagePopup
{
	[Fact]
	public void J14_the_first_locked_stage_offers_a_skip_back_closes_it()
	{
		Open("chapter=1 star01=3330");
		skip_main.push_index = 0;
		Click("btn_stage6");	// not the first locked stage
		Assert.Null(G("UI_skip_stage(Clone)"));
		Assert.Equal(0, skip_main.push_index);

		Click("btn_stage5");
		Assert.Equal(5, skip_main.push_index);
		Assert.True(skip_main.bShow);
		Assert.Equal(0, Pos("UI_skip_stage(Clone)/back").y, 3);	// slid down into view

		Engine.KeyDown(KeyCode.Escape);
		Engine.RunSeconds(1.2f);
		Assert.False(skip_main.bShow);
		Assert.Null(G("UI_skip_stage(Clone)"));
		Assert.Equal(exit_State._wait, exit_game.state);	// Back went to the popup, not to the exit question

		// the skip itself (its button is not in the game) fades that stage's lock
		Assert.Equal(1, Alpha(Part(5, "lock")));
		G("btn_stage5").SendMessage("onSkipStage");
		Engine.RunSeconds(1.2f);
		Assert.True(Alpha(Part(5, "lock")) < 0.05f);
		Assert.Empty(Engine.Errors);
	}
}
