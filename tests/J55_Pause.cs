/*
 * Checks the pause control on stage 0-1 with one wall. The pause button can't be hit while the
 * bird is perched and becomes hittable after the first flap. Pausing sets xStage.bPause, drops
 * Time.timeScale to 0 and fades in the play button and backdrop. Play reverses all of it. Once the
 * bird has hit the wall, clicking pause changes nothing.
 */
using UnityEngine;
using Xunit;
using static StageHost;

public class J55_Pause
{
	[Fact]
	public void J55_pause_freezes_the_stage_play_resumes_and_no_pause_after_death()
	{
		Play(0, 1, r => Scenes.AddBarrier(r, "wall", "Untagged", 0, 0));
		GameObject pause = GameObject.Find("in_ui_pause_btn"), play = GameObject.Find("pause_play_btn");
		// Local helper that reads the SpriteRenderer alpha of a scene object found by name, used
		// for the overlay fade checks.
		float Alpha(string name) => GameObject.Find(name).GetComponent<SpriteRenderer>().color.a;
		// Perched, the pause button is out of view; the first flap swaps the stop button for it.
		Assert.False(Engine.Hittable(pause));
		Engine.Tap();
		Engine.Step(30);
		Assert.True(Engine.Hittable(pause));

		Engine.Click(pause);
		Assert.True(xStage.bPause);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal((1f, 0.5f), (Alpha("pause_play_btn"), Alpha("pause_back")));
		Assert.False(Engine.Hittable(pause));
		// Bird and camera positions are taken while paused, so the later equality shows that
		// neither stepping nor a tap moves anything under timeScale 0.
		Vector3 bird = Player.transform.position, cam = Cam.position;
		Engine.Step(30);
		Engine.Tap();
		Assert.Equal((bird, cam), (Player.transform.position, Cam.position));

		Engine.Click(play);
		Assert.False(xStage.bPause);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal((0f, 0f), (Alpha("pause_play_btn"), Alpha("pause_back")));
		Assert.False(Engine.Hittable(play));
		Assert.True(Engine.Hittable(pause));
		Engine.Step(5);
		// Five steps after resuming, both positions must have advanced on x, proving the stage
		// runs again and not just that the flags flipped.
		Assert.True(Player.transform.position.x > bird.x && Cam.position.x > cam.x);

		// After a death the button no longer pauses.
		Touch(GameObject.Find("wall"));
		// The button is still hittable after the death, so the check that follows is that a click
		// no longer pauses, not that the button is hidden.
		Assert.True(Engine.Hittable(pause));
		Engine.Click(pause);
		Assert.False(xStage.bPause);
		Assert.Equal(1f, Time.timeScale);
		Assert.Empty(Engine.Errors);
	}
}
