/*
 * Moves a stone along its move list, where each entry gives an x and y step and a z angle, with a
 * pulsing light and a sound, and brings it home after the last step. In endless mode a stone stays
 * put until resetData sets its path. A second resetData must not rescale a path already scaled by
 * move_size.
 */
using UnityEngine;
using Xunit;
using static EffectHost;

public class J46_Stone
{
	[Fact]
	public void J46_stone_follows_its_path_with_light_and_sound_and_resets_endless()
	{
		Setup();
		Barr_stone s = null;
		GameObject light = null;
		Engine.Build(() =>
		{
			s = Go("stone").AddComponent<Barr_stone>();
			// The first entry moves 1 right. The second moves up 1 while turning to 90.
			s.move = new[] { new Vector3(1, 0, 0), new Vector3(0, 1, 90) };
			s.bSound = true;
			s.light = light = Obj<tk2dSprite>("light", 0, 0, s.gameObject);
		});
		GameObject g = s.gameObject;
		Engine.Step();
		Assert.True(Played("s_b_stone"));
		Engine.RunSeconds(0.25f);
		Assert.InRange(xMaster.GetAlpha(light), 0.1f, 0.9f);   // the light pulses
		Engine.RunSeconds(0.75f);
		Assert.Equal(1f, X(g), 1);
		Engine.RunSeconds(1);
		Assert.Equal(1f, Y(g), 1);
		Assert.Equal(90f, g.transform.eulerAngles.z, 0);
		Engine.RunSeconds(1);
		// After the last step the stone returns to where it began, so the path loops from home.
		Assert.Equal(0f, X(g), 1);                      // back home
		Assert.Equal(0f, Y(g), 1);

		xStage.bUnlimitMode = true;                     // endless: still until resetData
		Barr_stone e = null;
		Engine.Build(() =>
		{
			e = Go("cite", 5).AddComponent<Barr_stone>();
			e.move = new Vector3[1];
			e.bCite = true;
		});
		Engine.Step(5);
		// Before resetData the endless stone has not moved from y 0.
		Assert.Equal(0f, Y(e.gameObject));
		e.resetData(2, 0, 1, 0);
		Engine.RunSeconds(0.5f);
		Assert.Equal(1f, Y(e.gameObject), 1);
		Assert.True(Played("s_b_cite"));
		Engine.RunSeconds(0.5f);
		Assert.Equal(5f, X(e.gameObject), 1);          // and back
		Assert.Equal(0f, Y(e.gameObject), 1);

		// A pooled stone with a longer, scaled path drawn twice: the later moves keep their size.
		Barr_stone p = null;
		Engine.Build(() =>
		{
			p = Go("path", 5).AddComponent<Barr_stone>();
			p.move = new[] { Vector3.zero, new Vector3(0, 1, 0) };
			p.move_size = 2;
		});
		p.resetData(2, 1, 0, 0);
		p.resetData(2, 1, 0, 0);
		Engine.RunSeconds(1);
		// p starts at x 5 and ends at 7 after one second.
		Assert.Equal(7f, X(p.gameObject), 1);
		Assert.InRange(Y(p.gameObject), 1.9f, 2);     // up 1 × 2, not × 4
		Assert.Empty(Engine.Errors);
	}
}
