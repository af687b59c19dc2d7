/*
 * Checks a spear ball with three spear children at local y 0.2. The first spear shoots out past
 * 1.1 with the spear sound, then draws back. Next in turn the third one goes out, while the second
 * stays in.
 */
using UnityEngine;
using Xunit;
using static EffectHost;

public class J45_SpearBall
{
	[Fact]
	public void J45_spears_shoot_out_in_turn_with_a_sound_and_draw_back()
	{
		Setup();
		Barr_spear_ball s = null;
		Engine.Build(() =>
		{
			s = Go("spear").AddComponent<Barr_spear_ball>();
			s.b = new GameObject[3];
			for (int i = 0; i < 3; i++) s.b[i] = Go("b" + i, 0, 0.2f, s.gameObject);
		});
		float Ly(int i) => s.b[i].transform.localPosition.y;
		Assert.True(Engine.RunUntil(() => Played("s_b_spear_ball"), 60));
		Assert.InRange(Ly(0), 1.1f, 1.2f);              // out past its length
		Assert.Equal(0.2f, Ly(2));
		Engine.RunSeconds(0.9f);
		Assert.Equal(0.2f, Ly(0));                      // drawn back
		Assert.True(Ly(2) > 1);                         // next one turning right: the last
		Assert.Equal(0.2f, Ly(1));
		Assert.Empty(Engine.Errors);
	}
}
