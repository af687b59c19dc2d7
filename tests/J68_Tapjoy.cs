using GooglePlayGames;
using UnityEngine;
using Xunit;
using static MenuHost;

public class J68_Tapjoy
{
	[Fact]
	public void J68_tapjoy_points_become_coins_only_when_signed_in()
	{
		PlayGamesPlatform.SignOut();
		PlayGamesPlatform.failSignIn = false;
		TapjoyPlugin.tapPoints = 25;
		Open("coin=3");
		Assert.Equal(25, TapjoyPlugin.tapPoints);	// signed out: nothing spent
		Assert.Equal(3, Shown("xScore_coin"));
		GameObject tapjoy = G("DRARIRATapjoy");	// made by the menu, connected on its Start

		DRARIRAGoogle.Instance.Authenticate(null);
		Application.LoadLevel("Main");	// back to the menu
		Engine.RunSeconds(1);
		Assert.Equal(0, TapjoyPlugin.tapPoints);
		Assert.Equal(28, PlayerPrefs.GetInt("coin"));
		Assert.Equal(28, Shown("xScore_coin"));
		Assert.Equal("28", PlayGamesPlatform.cloudData[0]);
		Assert.Same(tapjoy, G("DRARIRATapjoy"));	// kept across scenes
		Assert.Empty(Engine.Errors);
	}
}
