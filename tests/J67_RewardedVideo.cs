/*
 * Checks the free-coin video rewards: the prompt and the shop button each add 5 coins. The prompt
 * hides itself but keeps the shop open. The shop button shows an ad in the rewarded zone and
 * closes the shop. A skipped video adds nothing, though the prompt still hides.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;
using static MenuHost;
using static ShopHost;

public class J67_RewardedVideo
{
	[Fact]
	public void J67_a_watched_video_gives_five_coins()
	{
		OpenShop();
		int shown = Advertisement.ShowCount;
		Assert.NotNull(G("freecoinshow"));
		Click("shop_free_movie");	// the free-coin prompt: the shop stays, the prompt goes
		Assert.Equal(5, PlayerPrefs.GetInt("coin"));
		Assert.Equal(5, Shown("xScore_coin"));
		Assert.Null(G("freecoinshow"));	// hidden
		Assert.True(shop_main.bShow);

		Click("in_ui_shop_btn1");
		Assert.Equal(10, PlayerPrefs.GetInt("coin"));
		Assert.Equal(10, Shown("xScore_coin"));
		// Two shows since the count was taken: one for the prompt, one for the shop button.
		Assert.Equal(shown + 2, Advertisement.ShowCount);
		Assert.Equal("rewardedVideoZone", Advertisement.LastZoneId);
		Assert.False(shop_main.bShow);
		Assert.Null(G("UI_shop(Clone)"));

		// A skipped video gives nothing; the prompt still goes.
		OpenShop();
		// The next ad reports Skipped, so no coins are added.
		Advertisement.NextResult = ShowResult.Skipped;
		Click("shop_free_movie");
		Assert.Equal(0, PlayerPrefs.GetInt("coin"));
		Assert.Null(G("freecoinshow"));
		Assert.Empty(Engine.Errors);
	}
}
