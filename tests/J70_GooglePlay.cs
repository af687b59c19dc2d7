using GooglePlayGames;
using UnityEngine;
using Xunit;
using static MenuHost;
using static SettingsHost;

public class J70_GooglePlay : SettingsTest
{
	[Fact]
	public void J70_coin_changes_count_and_save_to_the_cloud_once_signed_in()
	{
		OpenMenu("chapter=1 star01=3330 coin=0 ach_CoinCount=40", false);
		Click("btn_stage4");
		Click("easy_btn_easy");	// no coin: the shop
		Click("in_ui_shop_btn1");	// a video: +5 coins, counted, but signed out: no cloud save
		Assert.Equal(5, PlayerPrefs.GetInt("coin"));
		Assert.Equal(45, PlayerPrefs.GetInt("ach_CoinCount"));
		Assert.Empty(PlayGamesPlatform.cloudData);

		Click("btn_gpc");	// sign in: the counters are reported
		Assert.True(DRARIRAGoogle.Instance.Authenticated);
		Assert.Equal(45, PlayGamesPlatform.achievementSteps["YOUR_ACHIEVEMENT_ID_COIN_COUNT"]);
		Assert.Equal(0, PlayGamesPlatform.achievementSteps["YOUR_ACHIEVEMENT_ID_PLAY_TIME"]);
		Assert.Null(G("UI_shop(Clone)"));
		Click("easy_btn_easy");	// pays 1 coin: saved in the cloud, not counted
		Assert.Equal(4, PlayerPrefs.GetInt("coin"));
		Assert.Equal("4", PlayGamesPlatform.cloudData[DRARIRAGoogle.CLOUD_SLOT]);
		Assert.Equal(45, PlayerPrefs.GetInt("ach_CoinCount"));
		Assert.Equal("Stage", Application.loadedLevelName);
		Assert.Empty(Engine.Errors);
	}
}
