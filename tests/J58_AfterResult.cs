using UnityEngine;
using Xunit;
using static StageHost;
using static Stage2Host;

public class J58_AfterResult
{
	static void Clear()
	{
		Engine.Tap();
		Touch(G("_StageManager"));
		Engine.RunUntil(() => res_main.bShow, 300);
	}

	[Fact]
	public void J58_retry_plays_the_stage_again_next_goes_to_the_menu_where_the_stars_pop_in()
	{
		// 0-2 (the menu notes the stage picked), cleared with one item (1 star) in hard mode; retry first.
		Setup(0, 2, r => Scenes.AddItem(r, "item1", -4, 0));
		mode_main.nCurrentPlayedStageIndex = 2;
		Load();
		Clear();
		xStage.nRetryCount = 2;
		Tap("res_btn_retry", 0.2f);
		Assert.Equal(("Stage", 0, 0, false), (Application.loadedLevelName, xStage.nRetryCount, item_1.count, res_main.isShowing));
		Assert.Equal(new Vector3(-5, 0), Player.transform.position);

		Touch(G("item1"));
		Clear();
		Tap("res_btn_next", 0.5f);
		Assert.Equal("Main", Application.loadedLevelName);
		// The menu lights the cleared stage's button, then its star grows in, then the hard medal shows.
		GameObject button = G("btn_stage2"), light = G("eff_stage_light(Clone)");
		Transform star1 = button.transform.GetChild(1), star2 = button.transform.GetChild(2);
		Assert.Equal(button.transform.position, light.transform.position);
		Assert.Equal(0f, star1.localScale.x);
		Engine.RunSeconds(2);
		Assert.False(light);
		Assert.Equal((1f, 0f, false), (star1.localScale.x, star2.localScale.x, res_main.bClearFlag));
		Engine.RunSeconds(1.5f);
		Assert.Equal(1f, MenuHost.Alpha(MenuHost.Part(2, "hard_medal")));
		Assert.Empty(Engine.Errors);
	}
}
