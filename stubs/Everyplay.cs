// Stand-in for the Everyplay gameplay-recording plugin. This device is not supported:
// IsSupported and IsRecordingSupported answer false and every other call does nothing. Events are
// public static delegate fields, so a test can raise them.
using UnityEngine;

public static class Everyplay
{
	public delegate void ReadyForRecordingDelegate(bool enabled);
	public delegate void RecordingStartedDelegate();
	public delegate void RecordingStoppedDelegate();
	public delegate void ThumbnailReadyAtFilePathDelegate(string filePath);
	public delegate void UploadDidStartDelegate(int videoId);
	public delegate void UploadDidProgressDelegate(int videoId, float progress);
	public delegate void UploadDidCompleteDelegate(int videoId);
	public delegate void ThumbnailLoadReadyDelegate(Texture2D texture);
	public delegate void ThumbnailLoadFailedDelegate(string error);

	public static ReadyForRecordingDelegate ReadyForRecording;
	public static RecordingStartedDelegate RecordingStarted;
	public static RecordingStoppedDelegate RecordingStopped;
	public static ThumbnailReadyAtFilePathDelegate ThumbnailReadyAtFilePath;
	public static UploadDidStartDelegate UploadDidStart;
	public static UploadDidProgressDelegate UploadDidProgress;
	public static UploadDidCompleteDelegate UploadDidComplete;

	public static bool IsSupported()
	{
		return false;
	}

	public static bool IsRecordingSupported()
	{
		return false;
	}

	public static void Show()
	{
	}

	public static void ShowSharingModal()
	{
	}

	public static void StartRecording()
	{
	}

	public static void StopRecording()
	{
	}

	public static void PauseRecording()
	{
	}

	public static void ResumeRecording()
	{
	}

	public static void PlayLastRecording()
	{
	}

	public static void TakeThumbnail()
	{
	}

	public static void SetMetadata(string key, object val)
	{
	}

	public static void LoadThumbnailFromFilePath(string filePath, ThumbnailLoadReadyDelegate readyDelegate, ThumbnailLoadFailedDelegate failedDelegate)
	{
	}
}
