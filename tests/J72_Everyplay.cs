using UnityEngine;
using Xunit;

public class J72_Everyplay
{
	[Fact]
	public void J72_everyplay_on_a_device_without_support_does_nothing()
	{
		Scenes.Setup("en_US");
		Everyplay.calls.Clear();
		DRARIRAEveryplay ep = DRARIRAEveryplay.Instance;
		Engine.LoadLevelNow("Title");
		Assert.Same(ep, DRARIRAEveryplay.Instance);	// kept across scenes

		// a "not ready" report is ignored; a recording idle for 11 s then a tap: no pause or resume, unsupported
		Everyplay.ReadyForRecording(false);
		Everyplay.RecordingStarted();
		Engine.RunSeconds(11);
		Engine.Tap();
		Assert.True(ep.enabled);

		// ready, but this device can't record: switched off, no more events
		Everyplay.ReadyForRecording(true);
		Assert.False(DRARIRAEveryplay.IsSupported);
		Assert.False(ep.enabled);
		Assert.Null(Everyplay.RecordingStarted);
		ep.Show(); ep.StartRecording(); ep.TakeThumbnail(); ep.PauseRecording(); ep.ResumeRecording();
		ep.StopRecording(); ep.PlayLastRecording(); ep.ShowSharingModal(true, 1, 2);
		Engine.RunSeconds(11);
		Engine.Tap();
		Assert.Empty(Everyplay.calls);
		Assert.Empty(Engine.Errors);
	}
}
