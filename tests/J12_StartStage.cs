/*
 * Checks that an unreached stage button does nothing, and that a reached one fades out, loads
 * Stage, saves chapter and stage, and resets the easy mode, retry count and bird chosen before the
 * click.
 */
using UnityEngine;
using Xunit;
using static MenuHost;

public class J12_StartStage
{
	[Fact]
	public void J12_a_reached_stage_fades_out_saves_and_loads_the_stage()
	{
		Open("chapter=0 star00=30 main_bird=0 isMyBird0=1");
		select_character.main_bird = 1;
		xStage.nRetryCount = 5;
		xStage.bEasyMode = true;

		Click("btn_stage3");	// not reached yet
		Assert.Null(G("eff_fade_obj(Clone)"));
		Assert.Equal("Main", Application.loadedLevelName);

		Click("btn_stage2", 0.2f);
		Assert.NotNull(G("eff_fade_obj(Clone)"));
		// Easy mode is cleared as soon as the stage is chosen, before the fade ends.
		Assert.False(xStage.bEasyMode);
		Engine.RunSeconds(1);
		Assert.Equal("Stage", Application.loadedLevelName);
		Assert.NotNull(Bird.me);	// the example's own stage_0_2
		Assert.Equal(0, PlayerPrefs.GetInt("chapter", -1));
		Assert.Equal(2, PlayerPrefs.GetInt("stage"));
		Assert.Equal(2, mode_main.nCurrentPlayedStageIndex);
		// The bird set to 1 by hand is back to the saved 0, and the retry count drops from 5 to 0.
		Assert.Equal(0, select_character.main_bird);
		Assert.Equal(0, xStage.nRetryCount);
		Assert.Empty(Engine.Errors);
	}
}
