/*
 * Checks the settings login button. While signed in, it signs out, wipes the saved coins and
 * chapter, stops the music and loads the title. With "bLogin" already 0, it only loads the title.
 */
using GooglePlayGames;
using UnityEngine;
using Xunit;
using static MenuHost;
using static SettingsHost;

public class J20_SignOut : SettingsTest
{
	[Fact]
	public void J20_sign_out_wipes_the_save_and_goes_to_the_title()
	{
		OpenMenu("coin=30 chapter=1");
		DRARIRAGoogle.Instance.Authenticate(null);
		AudioSource bgm = Audio("bgmMain");
		Click("config_btn_login", 0.1f);
		Assert.False(PlayGamesPlatform.IsAuthenticated);
		Assert.False(PlayerPrefs.HasKey("coin"));
		Assert.False(PlayerPrefs.HasKey("chapter"));
		// The default of 1 makes this pass only if "bLogin" was written as 0, not deleted along
		// with the rest of the save.
		Assert.Equal(0, PlayerPrefs.GetInt("bLogin", 1));   // signed out stays signed out
		Assert.False(bgm.isPlaying);
		Assert.Equal("Title", Application.loadedLevelName);
		Assert.Null(G(Popup));

		// signed out already ("bLogin" 0): the button only goes to the title, the save stays
		OpenMenu("coin=30 bLogin=0");
		DRARIRAGoogle.Instance.Authenticate(null);
		Click("config_btn_login", 0.1f);
		Assert.True(PlayGamesPlatform.IsAuthenticated);
		Assert.Equal(30, PlayerPrefs.GetInt("coin"));
		Assert.Equal("Title", Application.loadedLevelName);
		Assert.Empty(Engine.Errors);
	}
}
