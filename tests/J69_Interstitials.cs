/*
 * Checks that both interstitial networks are ready once the app reaches its title scene, then
 * calls the death-time ad hook 80 times and records which network showed on which death. The
 * expected list pins every show, including that none follow the ad-free flag set at death 41.
 */
using System.Collections.Generic;
using Prime31;
using UnityEngine;
using Xunit;

public class J69_Interstitials
{
	[Fact]
	public void J69_ads_are_requested_at_launch_and_shown_over_deaths()
	{
		// One show call per network before launch, so readiness asserted below must come from the
		// launch's own requests.
		AdMobAndroid.displayInterstital();   // none left ready from an earlier run
		InMobiAndroid.showInterstitial();
		StartHost.Launch();
		StartHost.RunTo("Title");
		Assert.True(AdMobAndroid.isInterstitalReady() && InMobiAndroid.InterstitialReady);

		// The counter starts at zero, so the death numbers in the expected list line up with this
		// loop's counter.
		xMaster.AdCount = 0;
		var shown = new List<string>();
		for (int death = 1; death <= 80; death++)
		{
			if (death == 41) PlayerPrefs.SetInt("isAdHide", 1);   // ads bought off: none from here
			// Show counts read before each call, so a rise afterwards marks a show on exactly this
			// death.
			int admob = AdMobAndroid.InterstitialShowCount, inmobi = InMobiAndroid.InterstitialShowCount;
			xMaster.AdShow_Interstitial();   // as Bird does 0.9 s after each death
			if (AdMobAndroid.InterstitialShowCount > admob) shown.Add(death + " AdMob");
			if (InMobiAndroid.InterstitialShowCount > inmobi) shown.Add(death + " InMobi");
		}
		Assert.Equal(new[] { "5 InMobi", "10 AdMob", "15 AdMob", "25 InMobi", "30 AdMob", "35 AdMob" }, shown);
		Assert.Empty(Engine.Errors);
	}
}
