/*
 * Kills the bird with each barrier tag in turn on a reloaded stage and checks the dead state, dead
 * type, saved death count, effects and die sound. It then checks the dead popup's timing, the
 * interstitial count and the skip offer that replaces the interstitial after many retries.
 */
using UnityEngine;
using Xunit;
using static StageHost;

public class J32_Death
{
	[Fact]
	public void J32_barrier_kills_by_tag_shows_dead_popup_interstitial_and_skip_offer()
	{
		Setup(1, 2, r =>
		{
			Scenes.AddBarrier(r, "Bolt", "Bolt", 0, 0);
			Scenes.AddBarrier(r, "Wheel", "Wheel", 0, 0, "BarrierBase");
			Scenes.AddBarrier(r, "Rounder", "Rounder", 0, 0);
			Scenes.AddBarrier(r, "Bullet", "Bullet", 0, 0, "BarrierBullet");
			Scenes.AddBarrier(r, "Spike", "Untagged", 0, 0);
		});
		var cases = new (string tag, DeadType type, string effect)[] {
			("Bolt", DeadType.dead_FALL_BOLT, "xEffect_bird_bolt(Clone)"), ("Wheel", DeadType.dead_WHEEL, "ParticleFeather(Clone)"),
			("Rounder", DeadType.dead_BOOM, "xEffect_boom_star(Clone)"), ("Bullet", DeadType.dead_FALL_ROLL, "spr_eff_lightning(Clone)"),
			("Spike", DeadType.dead_FALL_DOWN, "spr_eff_lightning(Clone)") };
		// Counts deaths across the reloads, so the saved "ach_DeadCount" must step from 1 to 5 in
		// case order.
		int deaths = 0;
		foreach (var c in cases)
		{
			Load();
			FlyTo(-4);
			int sounds = xMusic.me.audio.oneShotCount;
			Touch(GameObject.Find(c.tag));
			Assert.Equal((bState.State_DEAD, c.type, ++deaths), (BirdMove.state, BirdMove.deadType, PlayerPrefs.GetInt("ach_DeadCount")));
			Assert.True(Bird.bDead);
			Assert.NotNull(GameObject.Find(c.effect));
			Assert.NotNull(GameObject.Find("spr_eff_lightning(Clone)"));
			// Each death adds two one-shots, the last of them a die sound.
			Assert.Equal(sounds + 2, xMusic.me.audio.oneShotCount);
			Assert.StartsWith("s_die", LastSound.name);
			Engine.Step(30);
		}

		// A second hit on a dead bird changes nothing. The dead popup slides in with its retry button;
		// an interstitial turn is taken after 0.9 s.
		Touch(GameObject.Find("Bolt"));
		// The dead type still left from the last case, Spike, and a count still at 5 show that the
		// hit on Bolt was ignored.
		Assert.Equal((DeadType.dead_FALL_DOWN, 5), (BirdMove.deadType, PlayerPrefs.GetInt("ach_DeadCount")));
		GameObject retry = GameObject.Find("in_ui_die_btn_retry");
		Assert.False(Engine.Hittable(retry));
		Assert.Equal(0, xMaster.AdCount);
		Engine.RunSeconds(3);
		Assert.True(dead_main.bOK);
		Assert.True(Engine.Hittable(retry));
		Assert.Equal(1, xMaster.AdCount);

		// After 9 retries the skip offer (for the next stage) comes instead of the interstitial.
		xStage.nRetryCount = 9;
		Load();
		FlyTo(-4);
		Touch(GameObject.Find("Spike"));
		Assert.NotNull(GameObject.Find("UI_skip_stage_game(Clone)"));
		Assert.Equal((3, 0), (skip_main.push_index, xStage.nRetryCount));
		Engine.RunSeconds(3);
		Assert.True(skip_main.bShow);
		Assert.Equal(1, xMaster.AdCount);
		Assert.Empty(Engine.Errors);
	}
}
