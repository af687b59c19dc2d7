/*
 * Checks that the menu's mode switch flips between the stage row and the endless panel. It also
 * checks that the panel's start button fades into an endless run that resets leftover state and
 * uses the menu's bird.
 */
using UnityEngine;
using Xunit;
using static MenuHost;
using static Menu2Host;

public class J25_EndlessFromMenu
{
	[Fact]
	public void J25_the_mode_switch_turns_to_the_endless_panel_whose_start_loads_the_run_with_the_menus_bird()
	{
		Open2("chapter=2 isMyBird0=1 main_bird=0");
		Assert.False(Hit("set_unlimit_start"));	// classic: the endless panel waits off screen
		Assert.True(Hit("btn_stage1"));

		Click("sel_mode_btn");
		Assert.False(mode_select_main.bClassic);
		Assert.True(Hit("set_unlimit_start"));
		Assert.True(Hit("set_unlimit_rank"));
		Assert.False(Hit("btn_stage1"));
		Click("sel_mode_btn");	// and back to the stage row
		Assert.True(mode_select_main.bClassic);
		Assert.False(Hit("set_unlimit_start"));
		Assert.True(Hit("btn_stage1"));
		// The third click leaves the endless panel showing for the start button below.
		Click("sel_mode_btn");

		// These leftovers are set so the asserts after loading can show that the start turns easy
		// mode off, zeroes the retries and puts back the saved "main_bird" 0.
		xStage.bEasyMode = true;
		xStage.nRetryCount = 3;
		select_character.main_bird = 1;
		Click("set_unlimit_start", 0.2f);
		Assert.NotNull(G("eff_fade_obj(Clone)"));
		Assert.Equal("Main", Application.loadedLevelName);
		Engine.RunSeconds(1);
		Assert.Equal("Stage", Application.loadedLevelName);
		Assert.True(xStage.bUnlimitMode);
		Assert.False(xStage.bEasyMode);
		Assert.Equal(0, select_character.main_bird);
		Assert.Equal(0, xStage.nRetryCount);

		// back from the run, the menu shows the endless panel again
		Application.LoadLevel("Main");
		Engine.RunSeconds(2);
		Assert.True(Hit("set_unlimit_start"));
		Assert.False(Hit("btn_stage1"));
		Assert.Empty(Engine.Errors);
	}
}
