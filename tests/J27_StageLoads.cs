using System.Linq;
using UnityEngine;
using Xunit;
using static StageHost;

public class J27_StageLoads
{
	[Fact]
	public void J27_stage_loads_bird_music_coins_clean_run_background_and_leaves()
	{
		// An owned magnet bird enters 1-3 with leftovers of an earlier run.
		Setup(1, 3, null, 2);
		PlayerPrefs.SetInt("isMyBird2", 1);
		PlayerPrefs.SetInt("coin", 7);
		xStage.coin = 9;
		xStage.tempCoinList.AddRange(new[] { 1, 2 });
		xStage.cur_checked_cp = 2;
		item_1.count = item_1.count_retry_prev = 5;
		StageManager.state = StageManager.State.State_CLEAR;
		Load();
		Engine.Step(6);
		Assert.NotNull(GameObject.Find("stage_1_3(Clone)"));
		Assert.Equal((1, 3), (xStage.cur_chapter, xStage.cur_stage));
		Assert.Equal("ani_bird_small", Player.GetComponent<tk2dSpriteAnimator>().Library.name);
		Assert.True(Bird.bMagneticBird);
		Assert.True(GameObject.Find("bgmGame").GetComponent<AudioSource>().isPlaying);
		Assert.Equal(7, Shown("xScore_coin"));
		Assert.Equal((7, 0, 0, 0, 0), (xStage.coin, xStage.tempCoinList.Count, xStage.cur_checked_cp, item_1.count, item_1.count_retry_prev));
		Assert.Equal(StageManager.State.State_IDLE, StageManager.state);
		Assert.Equal(bState.State_WAIT, BirdMove.state);

		// Background sets and leaves: the near set drifts once the bird flies; leaves fall.
		Transform near = GameObject.Find("background_objects").transform.GetChild(0);
		Assert.Equal(16, near.parent.childCount);
		GameObject leafObj = Engine.SceneObjects.First(g => g.name.StartsWith("leaf_"));
		float x = near.position.x, y = leafObj.transform.position.y;
		Engine.Step(30);
		Assert.Equal(x, near.position.x);
		Engine.Tap();
		Engine.Step(30);
		Assert.True(near.position.x > x + 0.4f);
		Assert.True(leafObj.transform.position.y < y - 2);

		// A trial coin bird (not owned) gets the free look and no perk; with the sound off no music.
		Setup(1, 3, null, 0);
		PlayerPrefs.SetInt("bSound", 0);
		Load();
		Assert.Equal("ani_bird_big_free", Player.GetComponent<tk2dSpriteAnimator>().Library.name);
		Assert.False(Bird.bCoinBird);
		Assert.False(GameObject.Find("bgmGame").GetComponent<AudioSource>().isPlaying);
		Assert.Empty(Engine.Errors);
	}
}
