// Stand-in for the Unity Ads plugin (namespace UnityEngine.Advertisements).
// There is no ad server: an ad is always ready and a shown video finishes, unless a test has set
// NextResult for the next one (Skipped or Failed).
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Finished,
		Skipped,
		Failed
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		// Number of videos shown so far, for tests and the host to inspect.
		public static int ShowCount { get; private set; }

		// The zone of the last video shown.
		public static string LastZoneId { get; private set; }

		// How the next video shown ends; back to Finished once it is shown.
		public static ShowResult NextResult = ShowResult.Finished;

		public static bool isReady()
		{
			return true;
		}

		public static void Show(string zoneId)
		{
			Show(zoneId, null);
		}

		public static void Show(string zoneId, ShowOptions options)
		{
			ShowCount++;
			LastZoneId = zoneId;
			ShowResult result = NextResult;
			NextResult = ShowResult.Finished;
			if (options != null && options.resultCallback != null)
			{
				options.resultCallback(result);
			}
		}
	}
}
