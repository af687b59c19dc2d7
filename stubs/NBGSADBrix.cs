// Stand-in for the ADBrix analytics front: nothing is sent anywhere; each event is kept in
// sentEvents as "Name:arg:arg" (for example "StageClear:true:12").
using System.Collections.Generic;

public static class NBGSADBrix
{
	public static List<string> sentEvents = new List<string>();

	public static void StageClear(bool isFirst, int stage)
	{
		sentEvents.Add("StageClear:" + Flag(isFirst) + ":" + stage);
	}

	public static void BuyChapter(bool b, int chapter)
	{
		sentEvents.Add("BuyChapter:" + Flag(b) + ":" + chapter);
	}

	public static void UnlockChapter(int chapter)
	{
		sentEvents.Add("UnlockChapter:" + chapter);
	}

	private static string Flag(bool b)
	{
		return b ? "true" : "false";
	}
}
