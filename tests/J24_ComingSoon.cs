/*
 * Checks the coming-soon popup after the last stage of chapter 4. OK only closes it, update closes
 * it and opens the store page, and chapter 3 gets no popup.
 */
using UnityEngine;
using Xunit;
using static MenuHost;

public class J24_ComingSoon
{
	[Fact]
	public void J24_after_the_last_stage_coming_soon_ok_closes_update_opens_the_store()
	{
		Open("chapter=4", 8);
		Assert.True(soon_main.bShow);
		Assert.Equal(0, Pos("UI_popup_soon(Clone)/back").y, 3);
		Click("in_ui_popup_soon_btn_ok");
		Assert.Null(G("UI_popup_soon(Clone)"));
		Assert.False(soon_main.bShow);
		Assert.Empty(Application.openedURLs);

		Open("chapter=4", 8);
		Click("in_ui_popup_soon_btn_update");
		Assert.Null(G("UI_popup_soon(Clone)"));
		Assert.Equal(new[] { xData.APP_URL_ANDROID }, Application.openedURLs);

		Open("chapter=3", 8);	// not the last chapter
		Assert.Null(G("UI_popup_soon(Clone)"));
		Assert.Empty(Engine.Errors);
	}
}
