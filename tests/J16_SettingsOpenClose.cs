/*
 * Opens the menu with seeded settings and checks that the settings popup slides into place showing
 * the stored music and effect values, then that both its exit button and the Back key close it.
 * Engine.Errors is checked last, so any logged error fails the test.
 */
using UnityEngine;
using Xunit;
using static MenuHost;
using static SettingsHost;

public class J16_SettingsOpenClose : SettingsTest
{
	[Fact]
	public void J16_settings_show_saved_volumes_and_close_by_exit_or_back()
	{
		OpenMenu("coin=3 bEffect=0", true, 0.5f, 0);
		Assert.True(config_main.bShow);
		Assert.Equal(0, Pos(Popup + "/back").y, 3);
		Assert.Equal(0.5f, Clip("vol_gauge_music"), 3);
		// At a music volume of 0.5 the knob sits at -1.35 + 3.57 × 0.5 = 0.435 on the track.
		Assert.Equal(-1.35f + 3.57f * 0.5f, Pos("vol_controller_music").x, 3);
		Assert.Equal(0.5f, Audio("bgmMain").volume, 3);
		Assert.Equal(0, Clip("vol_gauge_effect"));
		Assert.False(OffShown("config_btn_check_sound"));
		Assert.True(OffShown("config_btn_check_eff"));
		Assert.Contains("com.dramerio.unity.EvvoniaUnity.Login()", AndroidJavaObject.calls);
		Click("config_btn_exit");
		Assert.False(config_main.bShow);
		Assert.Null(G(Popup));

		// Back closes the settings, not the menu (no exit question)
		Click("btn_config");
		Assert.True(Hit("config_btn_help"));
		Engine.KeyDown(KeyCode.Escape);
		Engine.RunSeconds(1.2f);
		Assert.Null(G(Popup));
		Assert.False(config_main.bShow);
		Engine.RunSeconds(1);
		Assert.False(exit_game.bShow);
		Assert.Empty(Engine.Errors);
	}
}
