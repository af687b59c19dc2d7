/// <summary>
/// Button whose onClickEvent_fb handler has an empty body; its two flags are not read or written
/// here.
/// </summary>
public class btn_fb : xUIButton
{
	bool mIsFBInit;
	bool mIsUploading;

	void onClickEvent_fb()
	{
	}
}
