/*
 * Builds two fans: a near one at x 2 and a far one at x 30 that turns the other way. It checks
 * their angles after a second, that only the near one plays its clip and keeps repeating it, and
 * that a null clip silences it.
 */
using UnityEngine;
using Xunit;
using static ObstacleHost;

public class J39_Fan
{
	[Fact]
	public void J39_fans_turn_both_ways_and_hum_when_near()
	{
		Setup();
		Barr_fan a = null, b = null;
		Engine.Build(() => { a = Add<Barr_fan>("fan", null, 2); b = Add<Barr_fan>("fan", null, 30); b.isClockRotation = false; });
		Engine.Step(60);
		// Turning clockwise for 60 frames reads as 360 - 80 = 280 in eulerAngles.
		Assert.Equal(280, Z(a.gameObject), 1);         // clockwise 80 degrees a second
		Assert.Equal(80, Z(b.gameObject), 1);
		Assert.Equal(0, Sound.oneShotCount);
		Engine.Step(5);                                // after one clip length: the near fan only
		Assert.Equal(1, Sound.oneShotCount);
		Assert.Same(xMusic.me.s_b_fan, Sound.lastOneShot);
		Assert.Equal(8.5f / 10.5f, Sound.lastOneShotScale, 3);
		Engine.Step(65);
		Assert.Equal(2, Sound.oneShotCount);
		xMusic.me.s_b_fan = null; Engine.Step(130);    // no clip: silent
		Assert.Equal(2, Sound.oneShotCount);
		Assert.Empty(Engine.Errors);
	}
}
