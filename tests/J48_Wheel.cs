/*
 * Checks a wheel that turns whether or not a clip is set, and hums only once xMusic's fan clip is
 * set. A wheel component without a wheel child does nothing.
 */
using UnityEngine;
using Xunit;
using static EffectHost;

public class J48_Wheel
{
	[Fact]
	public void J48_wheel_turns_and_hums_while_the_fan_clip_is_set()
	{
		Setup();
		GameObject wheel = null;
		Engine.Build(() =>
		{
			var w = Go("wheel").AddComponent<Barr_wheel>();
			w.wheel = wheel = Go("w", 0, 0, w.gameObject);
			Go("bare").AddComponent<Barr_wheel>();       // no wheel: does nothing
		});
		AudioClip fan = xMusic.me.s_b_fan;
		xMusic.me.s_b_fan = null;
		Engine.Step(72);
		// 72 frames reaching 180 at 150 per second means each step is 1/60 s.
		Assert.Equal(180f, wheel.transform.eulerAngles.z, 0);   // 150 degrees a second
		Assert.Equal(0, Audio.oneShotCount);
		xMusic.me.s_b_fan = fan;
		Engine.Step();
		Assert.True(Played("s_b_wheel"));
		Assert.Empty(Engine.Errors);
	}
}
