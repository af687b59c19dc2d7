/*
 * Checks that the like page object builds a visible web view with margins of 50 on every side and
 * a callback.
 */
using UnityEngine;
using Xunit;

public class J73_LikePage
{
	[Fact]
	public void J73_like_page_opens_in_a_web_view_with_margins_of_50()
	{
		Scenes.Setup("en_US");
		Engine.Build(() => new GameObject("DRARIRAWebView").AddComponent<DRARIRAWebView>());
		// The web view is not there right after building; it appears only after the first frame.
		Assert.Null(GameObject.Find("WebViewObject"));
		Engine.Step();
		WebViewObject web = GameObject.Find("WebViewObject").GetComponent<WebViewObject>();
		Assert.StartsWith("https://www.facebook.com/plugins/like.php?href=", web.Url);
		Assert.Equal(new[] { 50, 50, 50, 50 }, new[] { web.MarginLeft, web.MarginTop, web.MarginRight, web.MarginBottom });
		Assert.True(web.Visible);
		Assert.NotNull(web.Callback);
		Assert.Empty(Engine.Errors);
	}
}
