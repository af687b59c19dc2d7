using UnityEngine;
using Xunit;
using static EffectHost;

/// <summary>
/// Checks a wave that opens its top and bottom to ±3.3 on the first frame, then sways, turning near
/// 1.4 and -1.4 and playing its sound. resetData moves the band. The wave, now below it, turns up
/// at speed 2 and turns back at 6.9.
/// </summary>
public class J47_Wave
{
	[Fact]
	public void J47_wave_opens_its_gap_sways_between_bounds_and_resets_endless()
	{
		Setup();
		Barr_wave w = null;
		Engine.Build(() =>
		{
			w = Go("wave").AddComponent<Barr_wave>();
			w.top = Go("top", 0, 0, w.gameObject);
			w.bot = Go("bot", 0, 0, w.gameObject);
		});
		Engine.Step();
		Assert.Equal(3.3f, w.top.transform.localPosition.y);
		Assert.Equal(-3.3f, w.bot.transform.localPosition.y);
		// speed turning negative marks the turn at the top of the sway.
		Assert.True(Engine.RunUntil(() => w.speed < 0, 120));
		Assert.Equal(1.4f, Y(w.gameObject), 1);         // top_base + AutoAmount - gap/2
		Assert.True(Played("s_b_wave"));
		Assert.True(Engine.RunUntil(() => w.speed > 0, 200));
		Assert.Equal(-1.4f, Y(w.gameObject), 1);

		w.resetData(1, -2, 5);
		Assert.Equal(2.8f, w.top.transform.localPosition.y);
		Engine.Step();                                  // below the new band: turns up
		Assert.Equal(2f, w.speed);
		Assert.True(Engine.RunUntil(() => w.speed < 0, 300));
		Assert.Equal(6.9f, Y(w.gameObject), 1);
		Assert.Empty(Engine.Errors);
	}
}
