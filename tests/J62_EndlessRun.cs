using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static EndlessHost;

public class J62_EndlessRun
{
	[Fact]
	public void J62_endless_run_draws_patterns_by_level_ahead_and_recycles_them()
	{
		Start("chapter=2");
		// The endless stage with the background of the chapter played before (2), waiting for the first tap.
		Assert.NotNull(GameObject.Find("stage_unlimit(Clone)"));
		Assert.NotNull(GameObject.Find("back1_ch2(Clone)"));
		Assert.Equal(("background_new", Camera.main.transform), (background.me.name, background.me.transform.parent));
		Assert.Equal((2, -1, 2), (PlayerPrefs.GetInt("chapter"), xStage.cur_stage, xStage.cur_chapter_prev));
		Engine.RunSeconds(1);
		Assert.Empty(Drawn);
		Assert.Equal(-100, Ctl.coin_base.transform.position.x);

		// Flying on: each pattern object is drawn from its pool 10 ahead of the camera (out of view), level after
		// level, an item every 1.5 s; what falls behind the view is hidden and drawn again later.
		var spawns = new List<(unlimit_object u, int level, float dx, float t)>();
		var hides = new List<(unlimit_object u, float dx, bool active)>();
		var prev = new HashSet<unlimit_object>();
		Fly(() => spawns.Any(s => s.level == 4), () =>
		{
			var now = Drawn.ToHashSet();
			spawns.AddRange(now.Except(prev).Select(u => (u, Ctl.nLevel, u.transform.position.x - CamX, Time.time)));
			hides.AddRange(prev.Except(now).Select(u => (u, u.transform.position.x - CamX, u.gameObject.activeSelf)));
			prev = now;
		});
		Assert.Equal(new[] { 1, 2, 3, 4 }, spawns.Select(s => s.level).Distinct());
		Assert.All(spawns, s => Assert.True(s.dx > 9.9f));
		float[] items = spawns.Where(s => s.u.name == "item_set").Select(s => s.t).ToArray();
		Assert.True(items.Length >= 10);
		Assert.All(items.Skip(1).Zip(items, (a, b) => a - b), d => Assert.InRange(d, 1.4f, 1.6f));
		Assert.Contains(spawns.GroupBy(s => s.u), g => g.Count() > 1);
		Assert.All(hides.Where(h => h.u.name != "item_set"), h => Assert.True(h.dx < -5.68f && !h.active));
		Assert.Contains(hides, h => h.u.name == "item_set");
		Assert.All(Drawn.Where(u => u.name != "item_set"), u => Assert.True(u.transform.position.x - CamX > -5.7f));

		// The end of level 3 brings a coin ahead; the ground pieces rewind ahead once behind the view.
		Assert.InRange(Ctl.coin_base.transform.position.x - CamX, 0, 10);
		Assert.All(Engine.SceneObjects.Where(g => g.name == "ground"), g => Assert.InRange(g.transform.position.x - CamX, -5.7f, 27.4f));
		Assert.Empty(Engine.Errors);
	}
}
