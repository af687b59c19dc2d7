using System.Linq;
using UnityEngine;
using Xunit;
using static StageHost;
using static Stage2Host;

public class J57_ClearStage
{
	static int Count(string name) { return Engine.SceneObjects.Count(g => g.name == name); }
	static void Clear()
	{
		Touch(G("_StageManager"));
		Engine.RunUntil(() => res_main.bShow, 300);
		Engine.RunSeconds(1.5f);
	}

	[Fact]
	public void J57_goal_shows_the_result_saves_stars_coins_bonus_medal_and_opens_the_next_stage()
	{
		// The owned big bird (coin bonus) on 0-3 in hard mode; two items (chapter 0 counts them 1, 12) and a coin.
		Setup(0, 3, r =>
		{
			Scenes.AddItem(r, "item1", -4, 0);
			Scenes.AddItem(r, "item2", -4, 0);
			Scenes.AddCoin(r, 1, -4, 0);
			Scenes.AddBarrier(r, "wall", "Untagged", 5, 0);
		}, 0);
		PlayerPrefs.SetInt("isMyBird0", 1);
		PlayerPrefs.SetInt("coin", xStage.coin = 5);
		NBGSADBrix.sentEvents.Clear();
		Load();
		Engine.Tap();
		foreach (string n in new[] { "item1", "item2", "coin1" }) Touch(G(n));
		Fly(40);
		Clear();
		Assert.Equal(Cam.position.y, G("UI_result").transform.position.y);
		Assert.True(Engine.Hittable(G("res_btn_next")) && Engine.Hittable(G("res_btn_retry")));
		Assert.Equal((12, 1, 0, 3), (Shown("res_num_wisp"), Shown("res_num_coin"), Shown("res_num_chap"), Shown("res_num_stage")));
		// 12 items: 2 stars dropped and saved, stage 4 opened; the coin banked and +1 for the big bird; the hard medal.
		Assert.Equal((2, 2, 0), (Count("res_star(Clone)"), xStage.getStageStar(0, 3), xStage.getStageStar(0, 4)));
		Assert.Equal((1, 7, 7, 1), (PlayerPrefs.GetInt("coin00031"), xStage.getCoin(), Shown("xScore_coin"), xStage.getBigBirdClear(0, 3)));
		Assert.Equal("UI_result", G("bigBirdBonusEffect(Clone)").transform.parent.name);
		Assert.Equal(1, xStage.getHardModeClear(0, 3));
		Assert.NotNull(G("eff_hard_medal(Clone)"));
		Assert.Equal(new[] { "StageClear:true:3" }, NBGSADBrix.sentEvents);

		// Again with 20 items and every other stage of the chapter starred: 4 saved (3 shown), the star-3, perfect and
		// chapter achievements; no second bonus.
		for (int s = 1; s <= 8; s++) if (s != 3) xStage.setStageStar(0, s, 1);
		Load();
		Engine.Tap();
		item_1.count = 20;
		Clear();
		Assert.Equal((3, 4, 7), (Count("res_star(Clone)"), xStage.getStageStar(0, 3), xStage.getCoin()));
		Assert.Equal((1, 1, 1), (PlayerPrefs.GetInt("ach_Star3ClearCount"), PlayerPrefs.GetInt("ach_PerfectClearCount"), PlayerPrefs.GetInt("ach_ChapterClear")));
		Assert.Equal("StageClear:false:3", NBGSADBrix.sentEvents.Last());

		// Easy mode, no items: 1 star shown, the best kept, no medal.
		xStage.bEasyMode = true;
		Load();
		Engine.Tap();
		Clear();
		Assert.Equal((1, 4), (Count("res_star(Clone)"), xStage.getStageStar(0, 3)));
		Assert.Null(G("eff_hard_medal(Clone)"));

		// A dead bird reaching the goal clears nothing.
		Load();
		Engine.Tap();
		Touch(G("wall"));
		Touch(G("_StageManager"));
		Engine.RunSeconds(2);
		Assert.Equal((res_State._wait, false), (res_main.state, res_main.isShowing));

		// The first clear of chapter 1's one unstarred stage completes the chapter.
		for (int s = 1; s < 8; s++) xStage.setStageStar(1, s, 1);
		PlayerPrefs.SetInt("chapter", 1);
		PlayerPrefs.SetInt("stage", 8);
		Load();
		Engine.Tap();
		Clear();
		Assert.Equal((1, 2), (xStage.getStageStar(1, 8), PlayerPrefs.GetInt("ach_ChapterClear")));
		Assert.Empty(Engine.Errors);
	}
}
