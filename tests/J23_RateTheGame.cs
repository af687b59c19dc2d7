/*
 * Opens the menu after stage 6 three times. A no closes the rate popup, leaves "bComment" at 0 and
 * opens nothing. A yes saves 1 and opens the store page. With "bComment" already 1, no popup
 * comes.
 */
using UnityEngine;
using Xunit;
using static MenuHost;

public class J23_RateTheGame
{
	[Fact]
	public void J23_after_stage_6_the_rate_popup_yes_opens_the_store_no_just_closes()
	{
		Open("", 6);
		Assert.True(comment_main.bShow);
		Assert.Equal(0, Pos("UI_popup_comment(Clone)/back").y, 3);
		Click("in_ui_popup_comment_no");
		Assert.Null(G("UI_popup_comment(Clone)"));
		Assert.False(comment_main.bShow);
		Assert.Empty(Application.openedURLs);
		Assert.Equal(0, PlayerPrefs.GetInt("bComment"));

		Open("", 6);
		Click("in_ui_popup_comment_yes");
		Assert.Null(G("UI_popup_comment(Clone)"));
		Assert.Equal(1, PlayerPrefs.GetInt("bComment"));
		Assert.Equal(new[] { xData.APP_URL_ANDROID }, Application.openedURLs);

		Open("bComment=1", 6);	// rated already: not asked again
		Assert.Null(G("UI_popup_comment(Clone)"));
		Assert.Empty(Engine.Errors);
	}
}
