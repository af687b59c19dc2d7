using UnityEngine;
using Xunit;
using static StageHost;

public class J28_TakeOffAndFlap
{
	[Fact]
	public void J28_first_tap_leaves_perch_then_flaps_gravity_tilt_and_capped_fall()
	{
		Play(0, 1);
		Transform bird = Player.transform;
		Vector3 perch = bird.position, cam = Cam.position;
		Engine.Step(30);
		Assert.Equal((perch, cam), (bird.position, Cam.position));

		// A tap on the stop button (a UI button) and a tap while the stop popup is up leave the bird perched.
		Engine.Click(GameObject.Find("in_ui_stop_btn"));
		Engine.RunUntil(() => stop_main.bShow, 120);
		Engine.Tap();
		Engine.Click(GameObject.Find("stop_btn_no"));
		Engine.RunUntil(() => !stop_main.bShow, 120);
		Assert.True(BirdMove.bHome);
		Assert.Equal((perch, cam), (bird.position, Cam.position));

		// The first tap leaves the perch, flaps and starts the camera; the bird tilts up.
		Engine.Tap();
		Assert.False(BirdMove.bHome);
		Assert.False(MoveCamera.bStopped);
		Assert.StartsWith("s_flap", LastSound.name);
		Assert.Equal(1, PlayerPrefs.GetInt("ach_FlapCount"));
		Engine.Step(8);
		Assert.True(bird.position.y > perch.y + 0.5f && bird.position.x > perch.x);
		Assert.True(Cam.position.x > cam.x);
		Assert.Equal(15f, bird.eulerAngles.z, 1);

		// Gravity pulls: the speed drops 35/s each frame; falling, the bird tilts down to -15; the fall is capped at 20/s.
		float v = BirdMove.me._velocity.y;
		Engine.Step();
		Assert.Equal(v - 35f / 60, BirdMove.me._velocity.y, 3);
		Engine.Step(90);
		Assert.Equal(345f, bird.eulerAngles.z, 1);
		Assert.Equal(-20f, BirdMove.me._velocity.y);
		float y = bird.position.y;
		Engine.Step();
		Assert.Equal(y - 20f / 60, bird.position.y, 3);

		// Another tap flaps again.
		Engine.Tap();
		Assert.True(BirdMove.me._velocity.y > 8);

		// A tap on the pause button, and taps while paused, do not flap; after resuming they do.
		Engine.Step(30);
		Engine.Click(GameObject.Find("in_ui_pause_btn"));
		v = BirdMove.me._velocity.y;
		y = bird.position.y;
		Engine.Tap();
		Assert.Equal((v, y), (BirdMove.me._velocity.y, bird.position.y));
		Engine.Click(GameObject.Find("pause_play_btn"));
		Engine.Tap();
		Assert.True(BirdMove.me._velocity.y > 8);
		Assert.Empty(Engine.Errors);
	}
}
