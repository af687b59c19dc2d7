// Stand-in for the InMobi Android plugin: no ad server; a loaded interstitial becomes ready and
// showing it counts a show.
using System.Collections.Generic;

public static class InMobiAndroid
{
	public static string AppId { get; private set; }

	public static bool InterstitialReady { get; private set; }

	public static int InterstitialShowCount { get; private set; }

	public static void init(string appId, Dictionary<string, string> extraParams)
	{
		AppId = appId;
	}

	public static void loadInterstitial(string appId)
	{
		InterstitialReady = true;
	}

	// Shows a ready interstitial; with none ready it does nothing.
	public static void showInterstitial()
	{
		if (InterstitialReady)
		{
			InterstitialShowCount++;
			InterstitialReady = false;
		}
	}
}
