/*
 * Turns sound effects off and on through the switch and the gauge, then checks how each one-shot
 * on the effect source is scaled by the gauge volume and by the sounding object's distance from
 * the camera. A second test checks that the saved switch and volume apply after a fresh launch.
 */
using UnityEngine;
using Xunit;
using static MenuHost;
using static SettingsHost;

public class J18_Effects : SettingsTest
{
	[Fact]
	public void J18_effect_check_and_gauge_switch_and_scale_the_sounds()
	{
		OpenMenu("coin=3");
		AudioSource sfx = Audio("xMusic");
		AudioClip button = mode_main.me.s_button, coin = mode_main.me.s_item_coin;
		Click("config_btn_check_eff");	// off: no sound at all
		// The count is taken once the switch is off, so the help click and the coin effect that
		// follow must add no one-shot.
		int played = sfx.oneShotCount;
		Assert.Equal(0, PlayerPrefs.GetInt("bEffect"));
		Assert.Equal(0, PlayerPrefs.GetFloat("volEffect", -1));
		Assert.True(OffShown("config_btn_check_eff"));
		Click("config_btn_help");
		xMusic.PlayEffect(coin);
		Assert.Equal(played, sfx.oneShotCount);
		Click("config_btn_check_eff");	// on at full volume, with the button's sound
		Assert.Equal(1, PlayerPrefs.GetInt("bEffect"));
		Assert.Same(button, sfx.lastOneShot);
		Assert.Equal(1, sfx.lastOneShotScale);

		Drag("vol_gauge_effect", 0.5f);	// the release plays the coin sound at the new volume
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("volEffect", -1), 3);
		Assert.Equal(0.5f, Clip("vol_gauge_effect"), 3);
		Assert.Same(coin, sfx.lastOneShot);
		Assert.Equal(0.5f, sfx.lastOneShotScale, 3);
		// by distance from the camera: 5.25 away at half power, beyond 10.5 not heard
		xMusic.PlayEffectSensitive(Scenes.Obj(null, "near", 5.25f, 0), button);
		Assert.Same(button, sfx.lastOneShot);
		// The expected scale of 0.25 is the gauge volume of 0.5 times the half power at 5.25 away.
		Assert.Equal(0.25f, sfx.lastOneShotScale, 3);
		played = sfx.oneShotCount;
		xMusic.PlayEffectSensitive(Scenes.Obj(null, "far", -11, 0), coin);
		Assert.Equal(played, sfx.oneShotCount);
		Drag("vol_gauge_effect", 0.05f);	// snaps to 0: effects off
		Assert.Equal(0, PlayerPrefs.GetInt("bEffect"));
		Assert.True(OffShown("config_btn_check_eff"));
		// The unchanged count shows that the release which snapped the gauge to 0 played no sound.
		Assert.Equal(played, sfx.oneShotCount);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void J18_the_saved_effect_switch_and_volume_apply_from_launch()
	{
		// Launches anew on each call and runs the given save between the launch and the title,
		// then plays one coin effect and returns the effect source to inspect.
		AudioSource LaunchAndPlay(System.Action save)
		{
			StartHost.Launch();
			save();
			StartHost.RunTo("Title");
			Engine.Tap();
			xMusic.PlayEffect(mode_main.me.s_item_coin);
			return Audio("xMusic");
		}
		Assert.Equal(0, LaunchAndPlay(() => PlayerPrefs.SetInt("bEffect", 0)).oneShotCount);	// off: nothing plays
		AudioSource sfx = LaunchAndPlay(() => PlayerPrefs.SetFloat("volEffect", 0.8f));
		Assert.Equal((1, 0.8f), (sfx.oneShotCount, sfx.lastOneShotScale));
		Assert.Empty(Engine.Errors);
	}
}
