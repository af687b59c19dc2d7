using UnityEngine;
using Xunit;
using static ObstacleHost;

/// <summary>
/// Two levers each point at a target. One swings a thorn set by -90 and shakes the screen through
/// xMaster.nQuake. The other turns a wall a quarter turn. The test checks that a lever answers one
/// pull only and checks the lever and base angles after a pull. It also checks that the thorn's
/// endless resetData moves its lever on top, so a new pull swings the thorns up.
/// </summary>
public class J41_Lever
{
	/// <summary>
	/// Builds a lever 2.7 below its target, with lever and base children, and points target back at
	/// that object.
	/// </summary>
	static Barr_lever Lever(GameObject target, float x)
	{
		var l = Add<Barr_lever>("lever_set", target, x, -2.7f); l.target = target;
		l.lever = Obj("lever", l.gameObject); l.lever_base = Obj("base", l.gameObject);
		return l;
	}

	[Fact]
	public void J41_levers_swing_the_thorns_and_turn_the_wall()
	{
		Setup();
		// nQuake is cleared so the 120 read after the pull comes only from this lever's bQuake.
		xMaster.nQuake = 0;
		Barr_lever_thorn t = null; Barr_lever_wall w = null; Barr_lever lt = null, lw = null;
		Engine.Build(() =>
		{
			t = Add<Barr_lever_thorn>("thorn", null, 4); t.set = Obj("set", t.gameObject);
			lt = Lever(t.gameObject, 0); lt.bQuake = true; t.lever_unlimit = lt.gameObject;
			w = Add<Barr_lever_wall>("wall", null, 8); w.set = Obj("set", w.gameObject); w.speed = 20;
			w.top = Obj("top", w.set); w.bot = Obj("bot", w.set);
			lw = Lever(w.gameObject, 3); w.lever_unlimit = lw.gameObject;  // lever out of earshot
		});
		Engine.Step();
		// Before any pull, the wall's top and bottom sit 2.5 either side of its x of 8.
		Assert.True(IsAt(w.top, 10.5f, 0) && IsAt(w.bot, 5.5f, 0));
		Engine.Trigger(lt.gameObject, Player); Engine.Trigger(lt.gameObject, Player);
		Assert.Equal(1, Sound.oneShotCount);           // pulled once
		Assert.Same(xMusic.me.s_b_lever, Sound.lastOneShot);
		Assert.Equal(120, xMaster.nQuake);
		Engine.Step(60);
		Assert.Equal(270, Z(t.set), 2);                // thorns swung -90
		Assert.InRange(Z(lt.lever), 269.9f, 275);      // lever thrown, wobbling up to 5% back
		Assert.InRange(Z(lt.lever_base), 49, 51);      // base turns for lever_base_time
		Engine.Trigger(lw.gameObject, Player);
		Assert.Same(xMusic.me.s_b_rotate_wall, Sound.lastOneShot);
		Engine.Step(70);
		Assert.InRange(Z(w.set), 88, 90.5f);             // wall turned a quarter
		Assert.True(Pos(w.top).y > 2.4f && Pos(w.bot).y < -2.4f);
		Assert.Equal(270, Z(lt.lever), 2);             // the wobble has settled
		t.resetData(3, true);                          // endless: lever 3 right, on top
		// The lever has moved 3 right of the thorn at x 4 and up to 2.7, and the thorn set is back
		// at 0.
		Assert.True(IsAt(lt.gameObject, 4, 2.7f) && Z(t.set) == 0);
		Assert.Equal(135, Z(lt.lever), 3);
		Engine.Step();
		Assert.Equal(135, Z(lt.lever), 3);             // the first pull no longer holds it
		Engine.Trigger(lt.gameObject, Player); Engine.Step(10);
		Assert.InRange(Z(t.set), 10, 30);              // swinging up towards 90, not down
		Engine.Step(110);
		Assert.Equal(90, Z(t.set), 2);
		Assert.Equal(90, Z(lt.lever), 2);
		Assert.Empty(Engine.Errors);
	}
}
