using UnityEngine;
using Xunit;
using static EffectHost;

public class J43_Rounder
{
	[Fact]
	public void J43_rounder_spins_and_bobs_up_and_down()
	{
		Setup();
		GameObject ball = null;
		Engine.Build(() =>
		{
			var r = Go("rounder").AddComponent<Barr_rounder>();
			ball = Obj<Rigidbody>("ball", 0, 0, r.gameObject);
			ball.rigidbody.useGravity = false;
			r.rounder = ball;
			Go("empty").AddComponent<Barr_rounder>();    // no rounder set: skipped
		});
		Engine.Step(25);
		Assert.Equal(0.2f, Y(ball), 3);                 // rises while its speed falls 1 -> 0
		Assert.NotEqual(0f, ball.transform.eulerAngles.z);
		Engine.Step(50);
		Assert.Equal(-0.217f, Y(ball), 3);              // down to -1, then slowing
		Engine.Step(25);
		Assert.Equal(0f, Y(ball), 3);                   // one cycle: back where it began
		Assert.Empty(Engine.Errors);
	}
}
