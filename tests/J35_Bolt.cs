/*
 * Checks a bolt obstacle in two modes. In normal play the bolt child runs up and down between
 * limits near ±3. In endless mode, after resetData, it holds still until the camera comes near,
 * then moves at the given speed and turns back at its bottom limit.
 */
using UnityEngine;
using Xunit;
using static ObstacleHost;

public class J35_Bolt
{
	[Fact]
	public void J35_bolt_runs_between_its_limits_and_waits_for_the_camera_in_endless()
	{
		Setup();
		Barr_bolt b = null, e = null;
		Engine.Build(() => { b = Add<Barr_bolt>("bolt", null, 2); b.bolt = Obj("b", b.gameObject); });
		// lo starts above and hi below any expected height, so the first frame's position replaces
		// both.
		float lo = 9, hi = -9;
		for (int i = 0; i < 900; i++)
		{
			Engine.Step();
			lo = System.Math.Min(lo, Pos(b.bolt).y); hi = System.Math.Max(hi, Pos(b.bolt).y);
		}
		Assert.InRange(lo, -3.04f, -2.96f);
		Assert.InRange(hi, 2.96f, 3.04f);
		xStage.bUnlimitMode = true;
		// The endless bolt sits at x 10, well ahead of the camera, so it has to wait.
		Engine.Build(() => { e = Add<Barr_bolt>("bolt", null, 10); e.bolt = Obj("b", e.gameObject); });
		e.resetData(1, true, 2);
		Engine.Step(30);                              // more than 6 ahead of the camera: still
		Assert.Equal(1, Pos(e.bolt).y);
		At(Cam, 5); Engine.Step(30);                  // down at speed 2
		Assert.Equal(0, Pos(e.bolt).y, 2);
		e.resetData(-2.9f, true, 2); Engine.Step(30); // turns back at the bottom limit
		Assert.InRange(Pos(e.bolt).y, -2.2f, -1.9f);
		Assert.Empty(Engine.Errors);
	}
}
