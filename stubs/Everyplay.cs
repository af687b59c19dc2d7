// Stand-in for the Everyplay gameplay-recording plugin. This device is not supported:
// IsSupported and IsRecordingSupported answer false and every other call does nothing but note its
// name in calls, so a test can see what reached the plugin. Events are public static delegate
// fields, so a test can raise them.
using System.Collections.Generic;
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

	/// <summary>Names of the calls made, in order (IsSupported and IsRecordingSupported not noted).</summary>
	public static readonly List<string> calls = new List<string>();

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
		calls.Add("Show");
	}

	public static void ShowSharingModal()
	{
		calls.Add("ShowSharingModal");
	}

	public static void StartRecording()
	{
		calls.Add("StartRecording");
	}

	public static void StopRecording()
	{
		calls.Add("StopRecording");
	}

	public static void PauseRecording()
	{
		calls.Add("PauseRecording");
	}

	public static void ResumeRecording()
	{
		calls.Add("ResumeRecording");
	}

	public static void PlayLastRecording()
	{
		calls.Add("PlayLastRecording");
	}

	public static void TakeThumbnail()
	{
		calls.Add("TakeThumbnail");
	}

	public static void SetMetadata(string key, object val)
	{
		calls.Add("SetMetadata");
	}

	public static void LoadThumbnailFromFilePath(string filePath, ThumbnailLoadReadyDelegate readyDelegate, ThumbnailLoadFailedDelegate failedDelegate)
	{
		calls.Add("LoadThumbnailFromFilePath");
	}
}
