/*
 * Drives the music switch and the music gauge in the settings popup and checks that each change
 * reaches the saved prefs, the menu's music source and the popup's off mark. A second test checks
 * that a stored volume is used from launch onward.
 */
using UnityEngine;
using Xunit;
using static MenuHost;
using static SettingsHost;

public class J17_Music : SettingsTest
{
	[Fact]
	public void J17_sound_check_and_music_gauge_switch_and_set_the_menu_music()
	{
		OpenMenu("coin=3");
		AudioSource bgm = Audio("bgmMain");
		Click("config_btn_check_sound");	// off: music stops, gauge empty, mark shown
		Assert.Equal(0, PlayerPrefs.GetInt("bSound"));
		Assert.False(bgm.isPlaying);
		Assert.Equal(0, Clip("vol_gauge_music"));
		// The -1 default tells a saved 0 apart from a missing key.
		Assert.Equal(0, PlayerPrefs.GetFloat("volMusic", -1));
		Assert.Equal(0, bgm.volume);
		Assert.True(OffShown("config_btn_check_sound"));
		Click("config_btn_check_sound");	// on again at full volume
		Assert.Equal(1, PlayerPrefs.GetInt("bSound"));
		Assert.True(bgm.isPlaying);
		Assert.Equal(1, bgm.volume);
		Assert.False(OffShown("config_btn_check_sound"));

		Drag("vol_gauge_music", 0.5f);
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("volMusic", -1), 3);
		Assert.Equal(0.5f, bgm.volume, 3);
		Assert.Equal(0.5f, Clip("vol_gauge_music"), 3);
		Assert.Equal(-1.35f + 3.57f * 0.5f, Pos("vol_controller_music").x, 3);
		// The drags at 0.95 and 0.08 test the snapping near each end of the gauge. At 0.08 the
		// sound switch flips off along with the volume, and the later drag to 0.3 turns it back
		// on.
		Drag("vol_gauge_music", 0.95f);	// snaps to full
		Assert.Equal(1, bgm.volume);
		Drag("vol_gauge_music", 0.08f);	// snaps to 0: the sound switches off
		Assert.Equal(0, bgm.volume);
		Assert.Equal(0, PlayerPrefs.GetInt("bSound"));
		Assert.False(bgm.isPlaying);
		Assert.True(OffShown("config_btn_check_sound"));
		Drag("vol_gauge_music", 0.3f);	// and on again
		Assert.Equal(1, PlayerPrefs.GetInt("bSound"));
		Assert.True(bgm.isPlaying);
		Assert.Equal(0.3f, bgm.volume, 3);
		Assert.False(OffShown("config_btn_check_sound"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void J17_the_saved_music_volume_plays_from_launch()
	{
		StartHost.Launch();
		// The volume is saved after launch but before the title is reached, so the music heard
		// after the title tap must already play at 0.3.
		PlayerPrefs.SetFloat("volMusic", 0.3f);
		StartHost.RunTo("Title");
		Engine.Tap();
		Assert.True(Audio("bgmMain").isPlaying);
		Assert.Equal(0.3f, Audio("bgmMain").volume, 3);
		Assert.Empty(Engine.Errors);
	}
}
