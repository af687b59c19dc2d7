/*
 * Takes a bird that reached a bought checkpoint, kills it on a wall and drives the death screen.
 * Restart ignores taps until the buttons finish sliding in. It then asks for confirmation: no
 * brings the restart and retry buttons back. Yes loads a new stage with the retry count and
 * checkpoint cleared and the bird back at the start, not at the checkpoint.
 */
using UnityEngine;
using Xunit;
using static StageHost;
using static Stage2Host;

public class J53_Restart
{
	[Fact]
	public void J53_restart_asks_no_goes_back_yes_starts_the_stage_over()
	{
		Setup(0, 1, r =>
		{
			Scenes.AddCheckPoint(r, 1, -2, -1);
			Scenes.AddBarrier(r, "wall", "Untagged", 0, 0);
		});
		// The checkpoint is marked bought so reaching it is stored. The restart has to ignore that
		// stored point.
		PlayerPrefs.SetInt("cp00011", 1);
		dead_main.bSkipRestartOnce = false;
		Load();
		FlyTo(-2);
		Touch(G("cp_collider1"));
		Engine.Tap();
		// A non-zero retry count lets the restart be seen to reset it to 0.
		xStage.nRetryCount = 3;
		Touch(G("wall"));
		GameObject restart = G("in_ui_die_btn_restart"), retry = G("in_ui_die_btn_retry"), yes = G("in_ui_restart_btn_yes"), no = G("in_ui_restart_btn_no");

		// Tapped while the buttons still slide in: not ready, nothing happens.
		Engine.RunUntil(() => Engine.Hittable(restart), 300);
		Engine.Click(restart);
		Assert.Equal((dead_State._in, false), (dead_main.state, dead_main.bOK));

		// Restart asks; no brings the dead buttons back.
		Engine.RunSeconds(2);
		Tap("in_ui_die_btn_restart");
		Assert.True(dead_main.bShowRestart);
		Assert.Equal((false, false, true, true), (Engine.Hittable(restart), Engine.Hittable(retry), Engine.Hittable(yes), Engine.Hittable(no)));
		Tap("in_ui_restart_btn_no");
		Assert.True(dead_main.bOK);
		Assert.Equal((true, true, false), (Engine.Hittable(restart), Engine.Hittable(retry), Engine.Hittable(yes)));

		// Yes: the stage loads afresh, not from the checkpoint.
		xStage old = xStage.me;
		Tap("in_ui_die_btn_restart");
		Tap("in_ui_restart_btn_yes");
		// A new xStage instance shows the stage was loaded again rather than resumed.
		Assert.NotSame(old, xStage.me);
		Assert.Equal((0, 0), (xStage.nRetryCount, xStage.cur_checked_cp));
		Assert.Equal(new Vector3(-5, 0), Player.transform.position);
		Assert.Equal(0f, Cam.position.x);
		Assert.Empty(Engine.Errors);
	}
}
