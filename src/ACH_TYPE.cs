/// <summary>
/// Achievement counters; each value indexes DRARIRAGoogle.ACH_IDS and names a PlayerPrefs key.
/// </summary>
public enum ACH_TYPE
{
	DeadCount,
	FlapCount,
	UnlockCPCount,
	ChapterClear,
	Star3ClearCount,
	PerfectClearCount,
	CoinCount,
	PlayTime,
}
