using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static StageHost;

public class J29_Camera
{
	[Fact]
	public void J29_camera_scrolls_climbs_stops_at_the_stopper_and_quakes()
	{
		// A stage 12 long: its stopper sits at x 7.
		Setup(0, 1);
		Scenes.RegisterStagePrefab(0, 1, r =>
		{
			Scenes.AddHillBreaker(r, "hill", 0, 2, 1);
			Scenes.AddBarrier(r, "rock", "Untagged", 0, -5, "Key");
			Scenes.AddBarrier(r, "wall", "Untagged", 7.5f, 0);
		}, 12);
		Load();

		// Scroll: the camera runs ahead of the bird and then keeps 5 to its right.
		FlyTo(-3);
		Assert.Equal(Player.transform.position.x + 5, Cam.position.x, 1);

		// A hill breaker touched by something else than the bird does nothing; touched by the bird the camera climbs
		// 2/s to its limit (1 + 3.229944) and the breaker is gone.
		GameObject hill = GameObject.Find("hill");
		Engine.Trigger(hill, GameObject.Find("rock").GetComponent<Collider>());
		FlyTo(0);
		Assert.Equal(0f, MoveCamera.HillClimbPower);
		Touch(hill);
		Engine.Step();
		Assert.True(hill == null);
		float y = Cam.position.y;
		Engine.Step();
		Assert.Equal(y + 2f / 60, Cam.position.y, 3);
		FlyTo(6);
		Assert.InRange(Cam.position.y, 4.23f, 4.27f);

		// The stopper: past x 7 the camera stops while the bird flies on.
		Assert.True(MoveCamera.bStopCameraX);
		float x = Cam.position.x;
		FlyTo(7.5f);
		Assert.Equal(x, Cam.position.x);

		// Quake on a death: the camera shakes sideways for 30 frames, then rests.
		Touch(GameObject.Find("wall"));
		Assert.Equal(30f, xMaster.nQuake);
		var seen = new HashSet<float>();
		for (int i = 0; i < 31; i++) { Engine.Step(); seen.Add(Cam.position.x); }
		Assert.True(seen.Count > 20);
		Assert.Equal(0f, xMaster.nQuake);
		x = Cam.position.x;
		Engine.Step(10);
		Assert.Equal(x, Cam.position.x);
		Assert.Empty(Engine.Errors);
	}
}
