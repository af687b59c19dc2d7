/*
 * Checks a gate whose top and bottom halves start 8 apart and close to CLOSE_GAP once the bird
 * comes within range. Taking its key child plays the item sound, then the gate sound a frame
 * later. The key lifts and fades, and the gate reopens. resetData then places the key again and
 * lets the gate close once more.
 */
using System;
using UnityEngine;
using Xunit;
using static ObstacleHost;

public class J40_Gate
{
	[Fact]
	public void J40_gate_closes_ahead_opens_with_its_key_and_resets()
	{
		Setup();
		Barr_gate g = null; SpriteRenderer sr = null;
		Engine.Build(() =>
		{
			g = Add<Barr_gate>("gate", null, 20);
			g.top = Obj("top", g.gameObject, 0, 4); g.bot = Obj("bot", g.gameObject, 0, -4);
			g.key = Add<Barr_gate_key>("key", g.gameObject, -3).gameObject;
			sr = Add<SpriteRenderer>("spr", g.key);
		});
		// gap measures the world-space distance between the halves, so it holds wherever the gate
		// itself stands.
		Func<float> gap = () => Pos(g.top).y - Pos(g.bot).y;
		Engine.Step(10);
		Assert.Equal(8, gap(), 3);                     // bird far: open
		At(BirdGo, 8); Engine.Step(60);                // within 13: closes to CLOSE_GAP
		Assert.Equal(Barr_gate.CLOSE_GAP, gap(), 3);
		Engine.Trigger(g.key, Player); Engine.Trigger(g.key, Player);
		Assert.Equal(1, Sound.oneShotCount);           // key taken once
		Assert.Same(xStage.me.s_item, Sound.lastOneShot);
		Engine.Step();
		Assert.Same(xStage.me.s_barr_gate, Sound.lastOneShot);
		Engine.Step(20);                               // key floats up and fades
		Assert.True(Pos(g.key).y > .3f && sr.color.a < 1);
		Engine.Step(40);
		Assert.InRange(gap(), 7.6f, 7.8f);             // opened to 7.6 * distance
		// By now the key is far above and its alpha is back at 1, so the fade does not leave it
		// half transparent.
		Assert.True(Pos(g.key).y > 10 && sr.color.a == 1);
		Engine.Step(20);
		Assert.InRange(gap(), 7.6f, 7.8f);
		g.resetData(1, 2);                             // endless: key placed, gate closes again
		Assert.True(IsAt(g.key, 19, 1));
		Engine.Step(60);
		Assert.Equal(Barr_gate.CLOSE_GAP, gap(), 3);
		Assert.Empty(Engine.Errors);
	}
}
