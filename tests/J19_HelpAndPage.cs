/*
 * Clicks the help button and then the page button in the settings popup. It checks that both pages
 * open in that order while the popup stays up and the level stays "Main".
 */
using UnityEngine;
using Xunit;
using static MenuHost;
using static SettingsHost;

public class J19_HelpAndPage : SettingsTest
{
	[Fact]
	public void J19_help_and_facebook_buttons_open_their_pages()
	{
		OpenMenu("coin=3");
		Click("config_btn_help");
		Click("config_btn_fb");
		Assert.Equal(new[] { "http://help.sample.example/game/", "https://www.facebook.com/pages/SampleStudio/100000000000000" }, Application.openedURLs);
		Assert.True(config_main.bShow);
		Assert.Equal("Main", Application.loadedLevelName);
		Assert.Empty(Engine.Errors);
	}
}
