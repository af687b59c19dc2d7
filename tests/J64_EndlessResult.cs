using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;
using static EndlessHost;
using static MenuHost;
using static StageHost;

public class J64_EndlessResult
{
	[Fact]
	public void J64_a_hit_shows_the_result_with_best_and_rank_and_retry_costs_a_fee_or_opens_the_shop()
	{
		Start("coin=2 unlimit_score_best1=1 unlimit_score_best3=1");
		// Two items, then a hit: the result slides in with the score, NEW (the best of every slot was 1), the best
		// saved for this bird's slot, and the old best sent to EvvoniaManager.
		Touch(FlyToItem());
		Touch(FlyToItem());
		Touch(Drawn.First(u => u.name.StartsWith("barr_")).GetComponentInChildren<Collider>().gameObject);
		Engine.RunSeconds(2);
		Assert.Equal((2, 2), (StageHost.Shown("ui_score_now"), StageHost.Shown("ui_score_best")));
		Assert.Equal(2, PlayerPrefs.GetInt("unlimit_score_best1"));
		Assert.Equal(0.5f, G("new_score").transform.localScale.x);
		Assert.Contains("EvvoniaUnity.SetScore(1)", StartHost.Java);
		Assert.True(Hit("unlimit_res_btn_retry_new") && !Hit("unlimit_btn_rank"));

		// Retry first brings the bird choice (and the rank button); rank signs in and posts the best, unless sign-in fails.
		Click("unlimit_res_btn_retry_new", 1.5f);
		Assert.True(select_main.bShow);
		PlayGamesPlatform.failSignIn = true;
		Click("unlimit_btn_rank");
		Assert.Empty(PlayGamesPlatform.scores);
		Assert.False(Handheld.activityIndicatorShown);
		PlayGamesPlatform.failSignIn = false;
		Click("unlimit_btn_rank");
		Assert.Equal(2, PlayGamesPlatform.scores[DRARIRAGoogle.LEADERBOARD_ID]);
		Assert.Equal(DRARIRAGoogle.LEADERBOARD_ID, PlayGamesPlatform.leaderboardUIShown);

		// The small bird's trial costs 3 coins: the shop opens; the big bird's costs 2: paid, the run starts again.
		Click("select_btn_sel_char2");
		Click("unlimit_res_btn_retry");
		Assert.NotNull(G("UI_shop(Clone)"));
		Assert.Equal(2, PlayerPrefs.GetInt("coin"));
		Click("select_btn_sel_char0");
		Click("unlimit_res_btn_retry", 0);
		Assert.Equal(0, PlayerPrefs.GetInt("coin"));
		Assert.True(Engine.RunUntil(() => G("unlimit_res_back") == null));
		Engine.Step(3);
		Assert.Equal((true, 10, 0), (xStage.bUnlimitMode, Bird.nBirdIndex, xStage.nRetryCount));

		// Leaving the band (one flap, then falling) ends this run too: score 0, no NEW, nothing saved for slot 0.
		Engine.Tap();
		Engine.RunSeconds(3);
		Assert.True(Hit("unlimit_res_btn_retry") && Hit("unlimit_btn_rank") && !Hit("unlimit_res_btn_retry_new"));
		Assert.False(PlayerPrefs.HasKey("unlimit_score_best0"));
		Assert.Empty(Engine.Errors);
	}
}
