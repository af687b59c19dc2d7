using UnityEngine;
using Xunit;
using static ObstacleHost;

public class J34_Blade
{
	[Fact]
	public void J34_blade_drops_when_the_bird_comes_near_and_resets()
	{
		Setup(5, 0);
		Barr_blade b = null;
		Engine.Build(() =>
		{
			b = Add<Barr_blade>("blade", null, 10);
			b.blade_base = Obj("base", b.gameObject); b.blade = Obj("blade", b.gameObject, 0, 1);
		});
		Transform t = b.blade.transform;
		Engine.Step(10);
		Assert.Equal(1, t.localPosition.y);           // bird far: waits
		At(BirdGo, 8);                                // within range * .8
		Assert.True(Engine.RunUntil(() => Sound.oneShotCount == 1, 20));
		Assert.Equal(-2, t.localPosition.y, 3);       // down by 3 * length, with the sound
		Assert.Same(xMusic.me.s_b_blade, Sound.lastOneShot);
		Assert.Equal(5.5f / 10.5f, Sound.lastOneShotScale, 3);
		Engine.Step(30);                              // bounces up and settles
		Assert.InRange(t.localPosition.y, -1.6f, -1.35f);
		b.resetData(2, .5f);                          // endless reuse: up again, shorter reach
		Engine.Step(10);
		Assert.Equal(1, t.localPosition.y);
		At(Cam, 30); At(BirdGo, 9);                   // camera far: drops without a sound
		Assert.True(Engine.RunUntil(() => t.localPosition.y < -.499f, 20));
		Assert.Equal(1, Sound.oneShotCount);
		Assert.Empty(Engine.Errors);
	}
}
