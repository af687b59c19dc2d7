/*
 * Drives a cannon through three settings. With the default build, balls arc up and fall away.
 * resetData with an angled ball entry turns the cannon so balls fly left. The endless overload
 * fires straight up without gravity. The ball prefab carries a rounder child because the test ends
 * by destroying it and expects the ball to go too.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static ObstacleHost;

public class J37_Cannon
{
	[Fact]
	public void J37_cannon_fires_balls_that_arc_aims_and_takes_endless_settings()
	{
		Setup();
		GameObject ball = Engine.Prefab("ball", () =>
		{
			var g = new GameObject("ball");
			g.AddComponent<Barr_cannon_ball>().rounder = new GameObject("rounder");
			g.GetComponent<Barr_cannon_ball>().rounder.transform.parent = g.transform;
			return g;
		});
		Barr_cannon c = null; GameObject sm = null;
		Engine.Build(() =>
		{
			// An object named _StageManager has to exist, because fired balls are expected to end
			// up parented to it.
			sm = Obj("_StageManager");
			c = Add<Barr_cannon>("cannon", null, 3, -2); c.type_ball = ball; c.first_interval = 1;
			c.balls = new[] { new Barr_cannon.cannon_ball() };
		});
		Engine.RunSeconds(1.45f);                     // first_interval, then min_interval
		// After 1.45 s no ball is out yet, so the first shot comes only after a further interval.
		Assert.Empty(All<Barr_cannon_ball>());
		Assert.True(Engine.RunUntil(() => All<Barr_cannon_ball>().Any(), 30));
		GameObject b = All<Barr_cannon_ball>()[0].gameObject;
		Assert.True(IsAt(b, 3, -.4f));                // out of the muzzle, 1.6 up
		Assert.Same(xMusic.me.s_b_cannon, Sound.lastOneShot);
		float top = -9;
		// The lambda tracks the highest y while the ball exists and ends once Unity reports it
		// destroyed, so top is the peak of one whole flight.
		Assert.True(Engine.RunUntil(() => { if (b) top = System.Math.Max(top, Pos(b).y); return !b; }, 300));
		Assert.InRange(top, 3.4f, 3.7f);              // rose and fell, removed below -100
		Assert.True(All<Barr_cannon_ball>().Length >= 2);
		Assert.Same(sm.transform, All<Barr_cannon_ball>()[0].transform.parent);
		c.resetData(.5f, new[] { new Barr_cannon.cannon_ball { angle = 40 } });  // aimer
		Assert.True(Engine.RunUntil(() => All<Barr_cannon_ball>().Any(x => Z(x.gameObject) > 20), 120));
		// The cannon body itself has turned to about 26 degrees for this setting.
		Assert.InRange(Z(c.gameObject), 25.5f, 26.5f);
		b = All<Barr_cannon_ball>().First(x => Z(x.gameObject) > 20).gameObject;
		float x0 = Pos(b).x; Engine.Step(5);
		Assert.True(Pos(b).x < x0 && x0 < 3);         // tilted muzzle, flies left
		c.resetData(0, 1, 1, .5f, true);              // endless: straight up, no gravity
		Engine.Step(120);
		b = All<Barr_cannon_ball>().Last().gameObject;
		// Over 6 frames the ball rises by exactly 2 and keeps its x, which fits a constant upward
		// velocity with no gravity pulling it back.
		float y0 = Pos(b).y; x0 = Pos(b).x; Engine.Step(6);
		Assert.Equal(2, Pos(b).y - y0, 2);
		Assert.Equal(x0, Pos(b).x, 4);
		Object.Destroy(b.GetComponent<Barr_cannon_ball>().rounder); Engine.Step(2);
		Assert.False(b);                              // without its rounder the ball goes
		Assert.Empty(Engine.Errors);
	}
}
