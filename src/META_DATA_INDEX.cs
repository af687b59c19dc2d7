//. META_data 3 bytes : coin, chapter, flag
public enum META_DATA_INDEX
{
	CoinCount		= 0,
	ChapterCount	= 1,
	BitFlag			= 2,
}
